/*
 * Validates a new requirement note, whose Description must be present and within the length cap.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Requirement;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Requirement
{
    public class RequirementNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementNotePostRequest>
    {
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public RequirementNotePostRequestValidator()
        {
            // Without a When clause, a null Description is also passed to NotNullOrWhitespace and
            // reported with the shared note message.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Runs only once the content rule passes; the range is 1 to 2,097,152 characters
            // inclusive, and errors name the field Notes.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
