/*
 * Validates a requirement note patch. NoteId must be positive, while Description is optional but,
 * when present, must have content and stay within the length cap.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Requirement;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Requirement
{
    public class RequirementNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementNotePatchRequest>
    {
        /// <summary>
        /// 2,097,152 characters, the inclusive maximum for the Length rule below.
        /// </summary>
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public RequirementNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(0);

            // The When clause skips this rule for a null Description, so a patch without one
            // passes.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage)
                 .When(x => x.Description != null);

            // This rule shares the predicate of the rule above, so blank text yields only the
            // content error; a length of 2,097,153 fails.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
