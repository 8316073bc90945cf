/*
 * Checks the paging values of a release search, on top of the base project checks. Limit and
 * Offset must be zero or more when given, and null passes.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Releases;

namespace AlmeVia.Service.Entity.Validation.Release
{
    public class RequestReleasePostSearchValidator : ProjectSpecificDtoRequestBaseValidator<RequestReleasePostSearch>
    {
        public RequestReleasePostSearchValidator()
        {
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);

            RuleFor(t => t.Offset)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
        }
    }
}
