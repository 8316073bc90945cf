/*
 * Shared rules for run-item requests: SequenceNumber, RunId and HostId must each be greater than
 * zero, so 0 in any of them fails validation.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestRunItem
{
    public class RequestRunItemValidatorBase<T>: BaseValidator<T> where T: RequestRunItemBase
    {
        public RequestRunItemValidatorBase()
        {
            RuleFor(t => t.SequenceNumber).GreaterThan(0);
            RuleFor(t => t.RunId).GreaterThan(0);
            RuleFor(t => t.HostId).GreaterThan(0);
        }
    }
}
