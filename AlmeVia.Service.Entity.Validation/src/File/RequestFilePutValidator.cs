/*
 * Validates a full file replacement. It needs a positive Id and applies the same Title and
 * Comments limits as the post validator, on top of the base EntityId and EntityCode rules.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    internal class RequestFilePutValidator : RequestFileBaseValidator<RequestFilePut>
    {
        public RequestFilePutValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            RuleFor(x => x.Id).GreaterThan(0);

            RuleFor(x => x.Title).Length(1, 255).WithMessage(MessagesForValidators.TitleFieldMessage);

            RuleFor(x => x.Comments).Length(0, 8000);
        }
    }
}
