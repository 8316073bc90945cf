/*
 * Checks a SendEntityByIdPostRequest: EntityCode must pass NotNullOrWhitespace, Id must be greater
 * than zero, and UsersIds must not be empty.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.EmailGenerator;

namespace AlmeVia.Service.Entity.Validation.EmailGenerator
{
    public class SendEntityByIdPostValidator : ProjectSpecificDtoRequestBaseValidator<SendEntityByIdPostRequest>
    {
        public SendEntityByIdPostValidator() : base()
        {
            RuleFor(x => x.EntityCode).Must(NotNullOrWhitespace);

            RuleFor(x => x.Id).GreaterThan(0);

            // NotEmpty fails when UsersIds is null or has no elements.
            RuleFor(x => x.UsersIds).NotEmpty();
        }
    }
}
