using ralbeRio.Service.Entity.UI.Note.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Release
{
    /// <summary>
    /// Defines validation rules to verify Get UI/ReleaseNotes Request fields
    /// </summary>
    public class ReleaseNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseNoteGetByIdRequest>
    {
        public ReleaseNoteGetByIdRequestValidator()
        {
            // The note id must be a positive value; zero and negatives fail validation.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
