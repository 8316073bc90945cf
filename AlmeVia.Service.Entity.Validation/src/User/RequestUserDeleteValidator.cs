/*
 * Validates RequestUserDelete requests: the inherited rule requires DeptId above zero, and this
 * class also requires Id above zero.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Users;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    internal class RequestUserDeleteValidator : RequestUserBaseValidator<RequestUserDelete>
    {
        public RequestUserDeleteValidator() : base()
        {
            // Id = 0 fails and Id = 1 passes.
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
