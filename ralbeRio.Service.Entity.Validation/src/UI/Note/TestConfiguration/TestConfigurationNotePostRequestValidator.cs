/*
 * Validates test configuration note post requests; Description is required, since its
 * NotNullOrWhitespace rule has no When guard and so also tests null.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestConfiguration
{
    public class TestConfigurationNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationNotePostRequest>
    {
        private const int DescriptionMaxLength = 2097152; //2 MB
        public TestConfigurationNotePostRequestValidator()
        {
            RuleFor(x => x.Description).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            // Skipped for text failing NotNullOrWhitespace, so a blank note yields one error;
            // length failures are labelled Notes.
            RuleFor(x => x.Description).Length(1, DescriptionMaxLength).When(x => NotNullOrWhitespace(x.Description)).WithName("Notes");
        }
    }
}
