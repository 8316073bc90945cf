/*
 * Validates RequestUserPost requests using only the rules from RequestUserWriteValidator; this
 * class adds none.
 */
using AlmeVia.Service.Entity.Users;

namespace AlmeVia.Service.Entity.Validation.User
{
    internal class RequestUserPostValidator : RequestUserWriteValidator<RequestUserPost>
    {
        public RequestUserPostValidator() : base()
        {
        }
    }
}
