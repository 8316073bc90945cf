/*
 * Checks a new release note: unlike the patch request, the description is required, must pass the
 * non-blank check and may hold up to DescriptionMaxLength characters.
 */
using ralbeRio.Service.Entity.UI.Note.Release;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Release
{
    /// <summary>
    /// Defines validation rules to verify Post UI/ReleaseNotes Request fields
    /// </summary>
    public class ReleaseNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseNotePostRequest>
    {
        /// <summary>
        /// Maximum allowed length for <see cref="ReleaseNotePostRequest.Description"/> field
        /// </summary>
        private const int DescriptionMaxLength = 2097152;

        public ReleaseNotePostRequestValidator()
        {
            // There is no When guard here, so a null description fails as well.
            RuleFor(x => x.Description)
               .Must(NotNullOrWhitespace)
               .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            
            // Skipped for a value the rule above rejects, so a blank description yields one
            // failure, not two; errors name the field Notes.
            RuleFor(x => x.Description)
               .Length(1, DescriptionMaxLength)
               .When(x => NotNullOrWhitespace(x.Description))
               .WithName("Notes")
               .WithMessage(string.Format(MessagesForValidators.ModelsCharacterLimit, "Notes"));
        }
    }
}
