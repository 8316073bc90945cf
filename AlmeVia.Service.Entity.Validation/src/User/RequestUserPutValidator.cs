/*
 * Validates RequestUserPut requests: the rules from RequestUserWriteValidator apply, and this
 * class also requires Id above zero.
 */
using AlmeVia.Service.Entity.Users;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    internal class RequestUserPutValidator : RequestUserWriteValidator<RequestUserPut>
    {
        public RequestUserPutValidator() : base()
        {
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
