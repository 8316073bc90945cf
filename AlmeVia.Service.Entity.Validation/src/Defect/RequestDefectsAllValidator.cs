/*
 * Checks requests for all defects with the project-specific base rules plus paging checks.
 */
using ServiceStack.FluentValidation;

using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Defects;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class RequestDefectsAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestDefectsAll>
    {
        public RequestDefectsAllValidator()
        {
            // Paging values are optional, and each is checked only when set, so null passes while
            // -1 fails.
            this.When(t => t.Limit.HasValue,() => RuleFor(t => t.Limit).GreaterThanOrEqualTo(0));
            this.When(t => t.Offset.HasValue, () => RuleFor(t => t.Offset).GreaterThanOrEqualTo(0));
        }
    }
}
