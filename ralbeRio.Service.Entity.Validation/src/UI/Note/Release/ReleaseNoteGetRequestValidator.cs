using ralbeRio.Service.Entity.UI.Note.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Release
{
    /// <summary>
    /// Defines validation rules to verify Get UI/ReleaseNotes Request fields
    /// </summary>
    public class ReleaseNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseNoteGetRequest>
    {
    }
}
