/*
 * Validates a new defect note, whose Description is required and capped in length.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Defect;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    public class DefectNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectNotePostRequest>
    {
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public DefectNotePostRequestValidator()
        {
            // This rule has no When clause, unlike the patch rules, so a null Description is also
            // run through NotNullOrWhitespace and reported with the shared note message.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Runs only when the rule above passes; the cap is 2,097,152 characters, and the error
            // names the field Notes.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
