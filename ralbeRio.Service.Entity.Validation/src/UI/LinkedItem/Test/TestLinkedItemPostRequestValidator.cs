/*
 * Checks a request that links an item to a test: the linked id must be positive, and the linked
 * code must be present, accepted by the injected checker and 1 to 100 characters long.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using static ralbeRio.Service.Entity.Validation.Common.MessagesForValidators;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Test
{
    public class TestLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestLinkedItemPostRequest>
    {
        /// <summary>
        /// Dereferenced inside the rule lambda at validation time, so it must be set before then.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        public TestLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            RuleFor(t => t.LinkedEntityCode).Must(NotNullOrWhitespace)
                .WithMessage(LinkedEntityCodeFieldMessage);

            // Blank codes skip this rule and the length rule, so they report only the field
            // message.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.LinkedEntityCode)).WithMessage(EntityCodeMessage, x => x.LinkedEntityCode);

            RuleFor(x => x.LinkedEntityCode).Length(1, 100)
                .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
