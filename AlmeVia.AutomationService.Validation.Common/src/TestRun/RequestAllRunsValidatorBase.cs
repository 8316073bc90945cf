/*
 * Checks paging input for listing runs: HostId must be positive, while Offset and Limit may be
 * zero, so Offset 0 with Limit 0 passes.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestRun;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestRun
{
    public class RequestAllRunsValidatorBase<T> : BaseValidator<T> where T: RequestRunsAllBase
    {
        public RequestAllRunsValidatorBase()
        {
            RuleFor(t => t.HostId).GreaterThan(0);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0);
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0);
        }
    }
}
