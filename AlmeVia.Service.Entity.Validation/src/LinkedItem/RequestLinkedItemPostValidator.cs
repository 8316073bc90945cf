/*
 * Validates a request that links an item to another entity. LinkedEntityId must exceed zero, and
 * LinkedEntityCode gets the same three steps as the folder entity code: non-blank, accepted by the
 * checker, then a length limit of 106 rather than 100.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.LinkedItems;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using static AlmeVia.AutomationService.Validation.Common.Base.MessagesForValidators;
using static AlmeVia.AutomationService.Validation.Common.Base.BaseValidator<AlmeVia.Service.Entity.LinkedItems.RequestLinkedItemPost>;

namespace AlmeVia.Service.Entity.Validation.LinkedItem;

public class RequestLinkedItemPostValidator : RequestLinkedItemBaseValidator<RequestLinkedItemPost>
{
    /// <summary>
    /// Also kept in this class so the LinkedEntityCode rule below can call the checker.
    /// </summary>
    private readonly IEntityCodeValidator _entityCodeValidator;

    public RequestLinkedItemPostValidator(IEntityCodeValidator entityCodeValidator)
        : base(entityCodeValidator)
    {
        _entityCodeValidator = entityCodeValidator;
        RuleFor(x => x.LinkedEntityId).GreaterThan(0);

        RuleFor(t => t.LinkedEntityCode)
            .Must(NotNullOrWhitespace).WithMessage(LinkedEntityCodeFieldMessage);

        // Skipped for blank codes, so a missing code reports only the field message above.
        RuleFor(t => t.LinkedEntityCode)
            .Must(x => { return _entityCodeValidator.ValidEntityCode(x); })
            .When(t => NotNullOrWhitespace(t.LinkedEntityCode))
            .WithMessage(InvalidEntityCodeMessage, x => x.LinkedEntityCode);

        // Inclusive: a 106-character code passes and 107 fails.
        RuleFor(x => x.LinkedEntityCode)
            .Length(1, 106)
            .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
    }
}
