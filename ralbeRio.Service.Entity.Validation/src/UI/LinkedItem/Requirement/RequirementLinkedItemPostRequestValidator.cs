/*
 * Validates a request to link another entity to a requirement. After the inherited entity and
 * project checks, the linked entity id must be positive and the linked entity code is checked by
 * three chained rules.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Requirement
{
    /// <summary>
    /// Entity Requirement Linked Item Post Request Validator.
    /// </summary>
    public class RequirementLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementLinkedItemPostRequest>
    {
        /// <summary>
        /// Entity Code Validator
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RequirementLinkedItemPostRequestValidator()
        {
            // 0 or negative ids fail.
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            // The only rule that reports a missing code.
            RuleFor(t => t.LinkedEntityCode)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);

            // EntityCodeValidator is not set by the constructor and must be assigned before
            // validating a request with a code; the message is formatted with the rejected code.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.LinkedEntityCode))
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);

            // Codes that NotNullOrWhitespace rejects skip this rule, so a missing code gives one
            // error, not two; 101 characters fails.
            RuleFor(x => x.LinkedEntityCode)
                .Length(1, 100)
                .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
