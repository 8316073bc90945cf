/*
 * Checks a new test host note: its description must be given, pass the non-blank check and stay
 * within DescriptionMaxLength characters, with length failures reported under the name Notes.
 */
using ralbeRio.Service.Entity.UI.Note.TestHost;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    /// <summary>
    /// Defines validation rules to verify Post UI/TestHostNotes Request fields
    /// </summary>
    public class TestHostNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNotePostRequest>
    {
        /// <summary>
        /// Maximum allowed length for <see cref="TestHostNotePostRequest.Description"/> field
        /// </summary>
        private const int DescriptionMaxLength = 2097152;

        public TestHostNotePostRequestValidator()
        {
            // Applies even to a null description, since a new note must carry text.
            RuleFor(x => x.Description)
               .Must(NotNullOrWhitespace)
               .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            
            // Guarded by the same check, so a value the rule above rejects is not also counted as
            // a length error.
            RuleFor(x => x.Description)
               .Length(1, DescriptionMaxLength)
               .When(x => NotNullOrWhitespace(x.Description))
               .WithName("Notes")
               .WithMessage(string.Format(MessagesForValidators.ModelsCharacterLimit, "Notes"));
        }
    }
}
