/*
 * Validates a new file request: the base EntityId and EntityCode rules, a Title of 1 to 255
 * characters reported with TitleFieldMessage, and Comments of up to 8000 characters.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    internal class RequestFilePostValidator : RequestFileBaseValidator<RequestFilePost>
    {
        public RequestFilePostValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            RuleFor(x => x.Title).Length(1, 255).WithMessage(MessagesForValidators.TitleFieldMessage);

            RuleFor(x => x.Comments).Length(0, 8000);
        }
    }
}
