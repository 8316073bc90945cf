/*
 * Adds no rules of its own, so get requests are checked only by the inherited base validator.
 */
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestConfiguration
{
    public class TestConfigurationNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationNoteGetRequest>
    {
    }
}
