/*
 * Validates a request to link an entity to a release. It checks the linked id, then checks the
 * linked code through an injected code checker.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    public class ReleaseLinkedItemPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseLinkedItemPostRequest>
    {
        /// <summary>
        /// Getter-Setter for Property
        /// </summary>
        public IEntityCodeValidator EntityCodeValidator { get; set; }

        public ReleaseLinkedItemPostRequestValidator()
        {
            RuleFor(x => x.LinkedEntityId).GreaterThan(0);

            // A null, empty or blank code fails only this rule, because the two rules below are
            // skipped for it.
            RuleFor(t => t.LinkedEntityCode).Must(NotNullOrWhitespace)
                                           .WithMessage(MessagesForValidators.LinkedEntityCodeFieldMessage);

            // The lambda reads EntityCodeValidator when validation runs, not at construction, so
            // the property must be set before validating.
            RuleFor(t => t.LinkedEntityCode).Must(x => EntityCodeValidator.ValidEntityCode(x))
                                           .When(t => NotNullOrWhitespace(t.LinkedEntityCode))
                                           .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.LinkedEntityCode);

            // A code of 101 characters fails here.
            RuleFor(x => x.LinkedEntityCode).Length(1, 100).When(x => NotNullOrWhitespace(x.LinkedEntityCode));
        }
    }
}
