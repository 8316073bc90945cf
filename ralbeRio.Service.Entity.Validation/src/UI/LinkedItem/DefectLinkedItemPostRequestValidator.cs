/*
 * Checks a request that links another entity to a defect: the linked id must be positive, and the
 * linked code must be present, accepted by an injected code validator and 1 to 100 characters
 * long.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem
{
    /// <summary>
    /// Defines validation rules to verify Post Project/DefectLinkedItems Request fields
    /// </summary>
    public class DefectLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectLinkedItemPostRequest>
    {
        /// <summary>
        /// Must be assigned before validating a request with a non-blank code, since the rule below
        /// reads it only when it runs.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }
        public DefectLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            RuleFor(t => t.LinkedEntityCode)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);

            // Guarded by the same check as the rule above, so the injected validator only gets
            // codes that rule accepts; the code itself is passed as the formatting argument of the
            // message.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.LinkedEntityCode))
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);

            // Also guarded, so a value the first rule rejects is not reported again as a length
            // error.
            RuleFor(x => x.LinkedEntityCode)
                .Length(1, 100)
                .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
