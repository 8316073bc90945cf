/*
 * Rejects any request whose HostId is zero or negative; concrete host-by-id validators inherit
 * this rule by deriving from this class.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestHost
{
    public class RequestHostByIdValidatorBase<T> : BaseValidator<T> where T: RequestHostByIdBase
    {
        public RequestHostByIdValidatorBase()
        {
            RuleFor(t => t.HostId).GreaterThan(0);
        }
    }
}
