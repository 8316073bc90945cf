/*
 * Shared FluentValidation rules for folder requests that carry a project and an entity code. Each
 * derived folder validator hands its entity-code checker to this constructor, then adds rules for
 * its own fields. A blank code gets only the field message; any other code must pass the checker
 * and be 1 to 100 characters.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using static AlmeVia.AutomationService.Validation.Common.Base.MessagesForValidators;

namespace AlmeVia.Service.Entity.Validation.Folder;

public class RequestFolderBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
    where T : IProjectSpecificDto, IEntityCodeSpecificDto
{
    private readonly IEntityCodeValidator _entityCodeValidator;
    public RequestFolderBaseValidator(IEntityCodeValidator entityCodeValidator)
    {
        _entityCodeValidator = entityCodeValidator;
        RuleFor(t => t.EntityCode)
            .Must(BaseValidator<T>.NotNullOrWhitespace)
            .WithMessage(EntityCodeFieldMessage);

        // The When guard keeps a blank code from also being reported as invalid.
        RuleFor(t => t.EntityCode)
            .Must(x => { return _entityCodeValidator.ValidEntityCode(x); })
            .When(t => BaseValidator<T>.NotNullOrWhitespace(t.EntityCode))
            .WithMessage(InvalidEntityCodeMessage, x => x.EntityCode);

        RuleFor(x => x.EntityCode)
            .Length(1, 100)
            .When(x => BaseValidator<T>.NotNullOrWhitespace(x.EntityCode));
    }
}
