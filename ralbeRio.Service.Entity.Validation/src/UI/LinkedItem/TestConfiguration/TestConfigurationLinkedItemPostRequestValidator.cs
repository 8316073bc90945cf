/*
 * Validates a request to link another entity to a test configuration. The base validator covers
 * entity and project fields; here the linked entity id must be above zero and the linked entity
 * code goes through a presence rule, a format rule and a length rule.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// Entity Test Configuration Linked Item Post Request Validator.
    /// </summary>
    public class TestConfigurationLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationLinkedItemPostRequest>
    {
        /// <summary>
        /// Entity Code Validator
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TestConfigurationLinkedItemPostRequestValidator()
        {
            // An id of 0 is rejected, as is any negative id.
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            // A missing code is reported here with its own message.
            RuleFor(t => t.LinkedEntityCode)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);

            // The When guard keeps missing codes from reaching EntityCodeValidator, which the
            // constructor leaves unset and which must be assigned before validation; the code is
            // passed into the message.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.LinkedEntityCode))
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);

            // Length counts every character, so a code of 100 characters passes and one of 101
            // fails.
            RuleFor(x => x.LinkedEntityCode)
                .Length(1, 100)
                .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
