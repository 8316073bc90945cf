/*
 * Rejects a RequestDeptById whose DeptId is not greater than zero, so an id of 0 or any negative
 * id fails validation.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Depts;

namespace AlmeVia.Service.Entity.Validation.Depts
{
    public class RequestDeptByIdValidator : BaseValidator<RequestDeptById>, IDtoValidator
    {
        public RequestDeptByIdValidator()
        {
            RuleFor(x => x.DeptId).GreaterThan(0);
        }
    }
}
