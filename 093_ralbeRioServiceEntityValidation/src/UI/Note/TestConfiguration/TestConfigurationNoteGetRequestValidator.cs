using ralbeRio.Service.Entity.UI.Note.TestConfiguration;
using ralbeRio.Service.Entity.Validation.RequestSpecific.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestConfiguration
{
    public class TestConfigurationNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationNoteGetRequest>
    {
    }
}
