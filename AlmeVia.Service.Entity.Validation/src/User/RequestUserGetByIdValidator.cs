/*
 * Validates RequestUserById requests: DeptId comes from the base class, and this class adds a
 * positive Id rule.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Users;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    internal class RequestUserGetByIdValidator : RequestUserBaseValidator<RequestUserById>
    {
        public RequestUserGetByIdValidator() : base()
        {
            // Id = 0 or any negative value fails.
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
