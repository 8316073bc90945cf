/*
 * Validates test configuration note delete requests: the inherited base rules run, and NoteId must
 * also be positive.
 */
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestConfiguration
{
    public class TestConfigurationNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationNoteDeleteRequest>
    {
        /// <summary>
        /// default(int) is 0, so an omitted NoteId of 0 or a negative id fails.
        /// </summary>
        public TestConfigurationNoteDeleteRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
