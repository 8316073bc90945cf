using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.User;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.User
{
#if OTHER_DTO_VERSION // written against request DTOs of another version (members these DTOs lack)
    /// <summary>
    /// Rules for adding a user. The NewUser object and its e-mail address, name and Active flag
    /// must all be supplied.
    /// </summary>
    public class User_AddValidator : AuthenticationDataRequestValidator<User_Add>
    {
        public User_AddValidator()
        {
            RuleFor(r => r.NewUser).NotNull();
            RuleFor(r => r.NewUser.EmailAddress).NotEmpty();
            RuleFor(r => r.NewUser.Name).NotEmpty();
            RuleFor(r => r.NewUser.Active).NotNull();
        }
    }

    /// <summary>
    /// A user list by project is only returned when a project id is given.
    /// </summary>
    public class User_GetByProjectValidator : AuthenticationDataRequestValidator<User_GetByProject>
    {
        public User_GetByProjectValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
        }
    }
#endif

    public class User_GetEmailByIdValidator : AuthenticationDataRequestValidator<User_GetEmailById>
    {
        public User_GetEmailByIdValidator()
        {
            RuleFor(r => r.UserId).NotEmpty();
        }
    }

    /// <summary>
    /// An id lookup by e-mail needs a non-empty e-mail string.
    /// </summary>
    public class User_GetIdByEmailValidator : AuthenticationDataRequestValidator<User_GetIdByEmail>
    {
        public User_GetIdByEmailValidator()
        {
            RuleFor(r => r.Email).NotEmpty();
        }
    }
}
