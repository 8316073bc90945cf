/*
 * Validates a request that links an item to a contact: LinkedEntityId must be positive, and
 * LinkedEntityCode must be present, accepted by the injected code validator and at most 100
 * characters long.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Contact
{
    /// <summary>
    /// Validators for Contact Linked Item Post Requests
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{ContactLinkedItemPostRequest}" />
    public class ContactLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ContactLinkedItemPostRequest>
    {
        /// <summary>
        /// The Must lambda reads this property only when Validate runs, so it has to be assigned
        /// before then for any request with a non-blank code.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }
        public ContactLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);
            // A code that NotNullOrWhitespace rejects fails only this rule, because the When
            // guards skip the next two, so one message is reported instead of several.
            RuleFor(t => t.LinkedEntityCode)
                .Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => { return EntityCodeValidator.ValidEntityCode(x); }).When(t => NotNullOrWhitespace(t.LinkedEntityCode)).WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);
            // Blank codes never reach this rule, so the minimum of 1 seldom matters; in practice,
            // a code of 101 characters fails.
            RuleFor(x => x.LinkedEntityCode).Length(1, 100).When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
