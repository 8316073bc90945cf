/*
 * Validates an attachment get request: on top of the inherited entity id and project rules, its
 * entity code must pass NotNullOrWhitespace and then be accepted by an injected
 * IEntityCodeValidator.
 */
using ralbeRio.Service.Entity.TestRunner.Attachments;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.TestRunner.Attachments
{
    public class AttachmentGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<AttachmentGetRequest>
    {
        /// <summary>
        /// Assigned as a property rather than through the constructor; the rule below reads it when
        /// validation runs, so it must be set before then.
        /// </summary>
        public IEntityCodeValidator entityCodeValidator { get; set; }
        public AttachmentGetRequestValidator()
        {
            RuleFor(t => t.EntityCode)
               .Must(NotNullOrWhitespace);
            // Guarded by When, so a blank code fails only the rule above.
            RuleFor(t => t.EntityCode)
                .Must(x => entityCodeValidator.ValidEntityCode(x)).When(t => NotNullOrWhitespace(t.EntityCode)).
                WithMessage(MessagesForValidators.EntityCodeMessage, x => x.EntityCode);
        }
    }
}
