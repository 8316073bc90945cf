/*
 * Checks an edit to a test host note: a positive note id is required, and an optional description
 * is checked for content and for a limit of DescriptionMaxLength characters.
 */
using ralbeRio.Service.Entity.UI.Note.TestHost;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestHost
{
    /// <summary>
    /// Defines validation rules to verify Patch UI/TestHostNotes Request fields
    /// </summary>
    public class TestHostNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostNotePatchRequest>
    {
        /// <summary>
        /// Maximum allowed length for <see cref="TestHostNotePatchRequest.Description"/> field
        /// </summary>
        private const int DescriptionMaxLength = 2097152;

        public TestHostNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(0);
            
            // Leaving Description null skips this rule, so a patch need not touch the text; an
            // empty or whitespace string is still tested.
            RuleFor(x => x.Description)
               .Must(NotNullOrWhitespace)
               .When(x => x.Description != null)
               .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            
            // Allows 1 to 2097152 (2 × 1024 × 1024) characters; failures carry the name Notes and
            // the message formatted once at construction.
            RuleFor(x => x.Description)
               .Length(1, DescriptionMaxLength)
               .When(x => NotNullOrWhitespace(x.Description))
               .WithName("Notes")
               .WithMessage(string.Format(MessagesForValidators.ModelsCharacterLimit, "Notes"));
        }
    }
}
