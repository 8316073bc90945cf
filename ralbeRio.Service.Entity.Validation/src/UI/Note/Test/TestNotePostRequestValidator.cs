/*
 * Validates a new test note, whose Description is required and limited in length.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Test;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Test
{
    public class TestNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestNotePostRequest>
    {
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public TestNotePostRequestValidator()
        {
            // This rule has no When clause, so a null Description is also checked by
            // NotNullOrWhitespace and reported with the shared note message.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Evaluated only when the rule above passes; the limit is 2,097,152 characters, and
            // errors label the field Notes.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
