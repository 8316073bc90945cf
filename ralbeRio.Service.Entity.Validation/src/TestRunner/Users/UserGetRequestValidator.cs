/*
 * Validates user fetch requests with only the rules the project-specific base validator registers;
 * this class adds none.
 */
namespace ralbeRio.Service.Entity.Validation.TestRunner.Users
{

    public class UserGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.TestRunner.Users.UserGetRequest>
    {
        public UserGetRequestValidator() : base()
        {
        }
    }

}
