/*
 * Validates a defect note patch. NoteId must be positive, and a Description, when one is supplied,
 * must have content and fit the length cap.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Defect;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    public class DefectNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectNotePatchRequest>
    {
        /// <summary>
        /// 2,097,152 characters, the inclusive upper bound for the Length rule below.
        /// </summary>
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public DefectNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(0);

            // This rule is skipped when Description is null, so a patch may omit it.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage)
                 .When(x => x.Description != null);

            // This rule uses the same predicate as the rule above, so blank text gets one error
            // rather than two; 2,097,152 characters passes and one more fails.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
