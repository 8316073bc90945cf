/*
 * Validates release list requests with the inherited base rules plus non-negative paging values.
 */
using AlmeVia.Service.Entity.Releases;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Release
{
    public class RequestReleaseGetValidator : ProjectSpecificDtoRequestBaseValidator<RequestReleaseGet>
    {
        public RequestReleaseGetValidator()
        {
            // A null Limit or Offset is skipped because it was not supplied; 0 passes and -1
            // fails.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
