/*
 * Checks a request that links an entity to a test schedule, on top of the base validator's rules.
 * The linked entity id must exceed BaseValidator.ZERO. The linked entity code must be non-blank,
 * accepted by the assigned code validator, and between 1 and 100 characters.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSchedule
{
    /// <summary>
    ///     TestSheduleLinkedItemPostRequestValidator for TestSheduleLinkedItemPostRequest
    /// </summary>
    public class TestSheduleLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSheduleLinkedItemPostRequest>
    {
        #region public properties

        /// <summary>
        /// The entity code validator.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="TestSheduleLinkedItemPostRequestValidator"/> class.
        /// </summary>
        public TestSheduleLinkedItemPostRequestValidator()
            : base()
        {

            // The comparison is strict, so an id equal to ZERO fails.
            RuleFor(x => x.LinkedEntityId)
                 .GreaterThan(BaseValidator.ZERO);
            // A null, empty or whitespace code fails with the field message, and the guarded rules
            // below are then skipped.
            RuleFor(t => t.LinkedEntityCode)
                .Must(BaseValidator<TestSheduleLinkedItemPostRequest>.NotNullOrWhitespace)
                    .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);
            // EntityCodeValidator is read when validation runs, so it must be assigned before a
            // non-blank code is checked. The code is passed in to format the message.
            RuleFor(t => t.LinkedEntityCode)
                    .Must(x => EntityCodeValidator.ValidEntityCode(x))
                    .When(t => BaseValidator<TestSheduleLinkedItemPostRequest>.NotNullOrWhitespace(t.LinkedEntityCode))
                    .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);
            // Only the 100-character upper bound can fail here, because blank codes never reach
            // this rule.
            RuleFor(x => x.LinkedEntityCode)
                    .Length(1, 100)
                    .When(x => BaseValidator<TestSheduleLinkedItemPostRequest>.NotNullOrWhitespace(x.LinkedEntityCode));


        }
    }
}
