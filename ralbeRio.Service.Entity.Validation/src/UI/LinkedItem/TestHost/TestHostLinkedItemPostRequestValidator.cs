/*
 * Checks a request that links an entity to a test host. The linked entity id must exceed
 * BaseValidator.ZERO. The linked entity code must be non-blank, accepted by the assigned code
 * validator, and at most 100 characters.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    /// The TestHostLinkedItemPostRequestValidator.
    /// </summary>
    public class TestHostLinkedItemPostRequestValidator :
        EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostLinkedItemPostRequest>
    {
        #region public properties

        /// <summary>
        /// The entity code validator.
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostLinkedItemPostRequestValidator"/> class.
        /// </summary>
        public TestHostLinkedItemPostRequestValidator() : base()
        {

            RuleFor(x => x.LinkedEntityId)
                 .GreaterThan(BaseValidator.ZERO);
            // A null, empty or whitespace code fails here with the field message, and the When
            // guards below skip the other code rules, so it reports only this code error.
            RuleFor(t => t.LinkedEntityCode)
                .Must(BaseValidator<TestHostLinkedItemPostRequest>.NotNullOrWhitespace)
                    .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);
            // The lambda reads EntityCodeValidator at validation time, so it may be set after
            // construction but must be assigned before a non-blank code is validated.
            RuleFor(t => t.LinkedEntityCode)
                    .Must(x => EntityCodeValidator.ValidEntityCode(x))
                    .When(t => BaseValidator<TestHostLinkedItemPostRequest>.NotNullOrWhitespace(t.LinkedEntityCode))
                    .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);
            // Non-blank codes always have length 1 or more, so only the upper bound can fail, for
            // example at 101 characters.
            RuleFor(x => x.LinkedEntityCode)
                    .Length(1, 100)
                    .When(x => BaseValidator<TestHostLinkedItemPostRequest>.NotNullOrWhitespace(x.LinkedEntityCode));


        }
    }
}
