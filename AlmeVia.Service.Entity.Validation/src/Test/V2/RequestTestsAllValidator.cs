/*
 * Validates V2 requests that list tests. On top of the inherited project-specific rules, the
 * paging values are checked only when supplied, so a request with no Limit or Offset passes them.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V2
{
    using ServiceStack.FluentValidation;
    using AlmeVia.AutomationService.Validation.Common.Base;
    using AlmeVia.Service.Entity.Common;
    using AlmeVia.Service.Entity.Tests.V2;
    using AlmeVia.Service.Entity.Validation.Common;

    public class RequestTestsAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestsAllV2>
    {
        public RequestTestsAllValidator()
        {
            this.When(t => t.Limit.HasValue, () =>
            {
                // Zero is accepted for both values: Limit = 0 passes and Limit = -1 fails, and
                // Offset is checked the same way.
                this.RuleFor(t => t.Limit).GreaterThanOrEqualTo(0);
            });

            this.When(t => t.Offset.HasValue, () =>
            {
                this.RuleFor(t => t.Offset).GreaterThanOrEqualTo(0);
            });
        }
    }
}
