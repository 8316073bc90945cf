/*
 * Registers FluentValidation rules for linked-item requests: the entity id must be positive, and
 * the entity code must be non-blank, accepted by the injected code validator, and 1 to 106
 * characters long. Derived validators add their own rules on top of these.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.LinkedItem
{
    /// <summary>
    /// Base validator for linked item. All field validation errors are found in here
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RequestLinkedItemBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IProjectSpecificDto, IEmbeddedDto
    {
        private readonly IEntityCodeValidator _entityCodeValidator;

        public RequestLinkedItemBaseValidator(IEntityCodeValidator entityCodeValidator)
        {
            _entityCodeValidator = entityCodeValidator;

            RuleFor(x => x.EntityId)
                .GreaterThan(0);
            RuleFor(t => t.EntityCode)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.EntityCodeFieldMessage);
            // The blank-check guard means a blank code reports only the field message above, not
            // this lookup failure as well. For example, "ABC" reaches ValidEntityCode, but "  "
            // does not.
            RuleFor(t => t.EntityCode).Must(x => _entityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.EntityCode))
                .WithMessage(MessagesForValidators.InvalidEntityCodeMessage, x => x.EntityCode);
            RuleFor(x => x.EntityCode).Length(1, 106)
                .When(x => NotNullOrWhitespace(x.EntityCode));
        }
    }
}
