/*
 * Validates RequestProjectUserById requests with inherited rules only: ProjectId and Id must each
 * be greater than zero.
 */
using AlmeVia.Service.Entity.Users;

namespace AlmeVia.Service.Entity.Validation.User
{
    public class RequestProjectUserByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestProjectUserById>
    {
        public RequestProjectUserByIdValidator() : base()
        {
        }


    }
}
