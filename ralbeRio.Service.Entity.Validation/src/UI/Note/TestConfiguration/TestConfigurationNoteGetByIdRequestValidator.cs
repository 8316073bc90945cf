/*
 * Validates test configuration note get-by-id requests with the inherited base rules plus a NoteId
 * that must be positive.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestConfiguration
{
    public class TestConfigurationNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationNoteGetByIdRequest>
    {
        /// <summary>
        /// An unset NoteId stays 0 and fails, because GreaterThan(0) is strict.
        /// </summary>
        public TestConfigurationNoteGetByIdRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
