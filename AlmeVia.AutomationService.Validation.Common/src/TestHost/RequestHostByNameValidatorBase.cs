/*
 * Requires a non-empty Name and a DeptId of zero or more, so a DeptId of 0 passes while -1 fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestHost
{
    public class RequestHostByNameValidatorBase <T> : BaseValidator<T> where T: RequestHostByNameBase
    {
        public RequestHostByNameValidatorBase()
        {
            RuleFor(t => t.Name).NotEmpty();
            RuleFor(t => t.DeptId).GreaterThanOrEqualTo(0);
        }
    }
}
