using ralbeRio.Service.Entity.UI.Note.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Release
{
    /// <summary>
    /// Defines validation rules to verify the request to delete a Release Note
    /// </summary>
    public class ReleaseNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseNoteDeleteRequest>
    {
        /// <summary>
        /// Add validation rules to ValidationRule template
        /// </summary>
        public ReleaseNoteDeleteRequestValidator()
        {
            // Zero or negative note ids are rejected before deletion is attempted.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
