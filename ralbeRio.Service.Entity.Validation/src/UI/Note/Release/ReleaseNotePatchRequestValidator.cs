/*
 * Checks an edit to a release note: the note id must be positive, and a description, if sent, must
 * pass the non-blank check and fit within DescriptionMaxLength characters.
 */
using ralbeRio.Service.Entity.UI.Note.Release;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Release
{
    /// <summary>
    /// Defines validation rules to verify Patch UI/ReleaseNotes Request fields
    /// </summary>
    public class ReleaseNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseNotePatchRequest>
    {
        /// <summary>
        /// Maximum allowed length for <see cref="ReleaseNotePatchRequest.Description"/> field
        /// </summary>
        private const int DescriptionMaxLength = 2097152;

        public ReleaseNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(0);
            
            // A null description means the field is left out of the patch, so only a supplied
            // value is checked; an empty or whitespace string is still tested.
            RuleFor(x => x.Description)
               .Must(NotNullOrWhitespace)
               .When(x => x.Description != null)
               .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            
            // The limit 2097152 is 2 × 1024 × 1024 characters; failures report the field as Notes,
            // and the message is formatted once when the validator is built.
            RuleFor(x => x.Description)
               .Length(1, DescriptionMaxLength)
               .When(x => NotNullOrWhitespace(x.Description))
               .WithName("Notes")
               .WithMessage(string.Format(MessagesForValidators.ModelsCharacterLimit, "Notes"));
        }
    }
}
