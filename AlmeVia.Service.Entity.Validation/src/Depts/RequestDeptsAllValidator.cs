/*
 * Checks requests for all departments on the generic base validator, adding paging checks.
 */
using ServiceStack.FluentValidation;

using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Depts;

namespace AlmeVia.Service.Entity.Validation.Depts
{
    public class RequestDeptsAllValidator : BaseValidator<RequestDeptsAll>, IDtoValidator
    {
        public RequestDeptsAllValidator()
        {
            // A null Limit or Offset is accepted, and a value that is set must be at least 0.
            this.When(t => t.Limit.HasValue,() => RuleFor(t => t.Limit).GreaterThanOrEqualTo(0));
            this.When(t => t.Offset.HasValue, () => RuleFor(t => t.Offset).GreaterThanOrEqualTo(0));
        }
    }
}
