/*
 * Checks a request that links an item to a test set: the linked id must be positive, and the
 * linked code must be present, accepted by the injected checker and 1 to 100 characters long.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using static ralbeRio.Service.Entity.Validation.Common.MessagesForValidators;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSet
{
    public class TestSetLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetLinkedItemPostRequest>
    {
        /// <summary>
        /// Used only inside the rule lambda during validation, so it must be assigned before a
        /// nonblank code is checked.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        public TestSetLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            RuleFor(t => t.LinkedEntityCode).Must(NotNullOrWhitespace)
                .WithMessage(LinkedEntityCodeFieldMessage);

            // Runs only for nonblank codes, so a missing code yields just the field message.
            RuleFor(t => t.LinkedEntityCode)
                .Must(x => EntityCodeValidator.ValidEntityCode(x))
                .When(t => NotNullOrWhitespace(t.LinkedEntityCode)).WithMessage(EntityCodeMessage, x => x.LinkedEntityCode);

            RuleFor(x => x.LinkedEntityCode).Length(1, 100)
                .When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
