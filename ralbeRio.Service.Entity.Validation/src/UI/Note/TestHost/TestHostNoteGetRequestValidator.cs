using ralbeRio.Service.Entity.UI.Note.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    /// <summary>
    /// Defines validation rules to verify Get UI/TestHostNotes Request fields
    /// </summary>
    public class TestHostNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNoteGetRequest>
    {
    }
}
