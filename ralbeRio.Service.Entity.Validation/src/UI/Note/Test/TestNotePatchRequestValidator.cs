/*
 * Validates a test note patch. NoteId must be positive, and a supplied Description must have
 * content and fit the length cap.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Test;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Test
{
    public class TestNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestNotePatchRequest>
    {
        /// <summary>
        /// 2,097,152 characters, the inclusive upper bound used by the Length rule below.
        /// </summary>
        private const int DescriptionMaxLength = 1024 * 1024 * 2;
        public TestNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(0);

            // This rule is skipped when Description is null, so a patch may leave it out.
            RuleFor(x => x.Description)
                 .Must(NotNullOrWhitespace)
                 .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage)
                 .When(x => x.Description != null);

            // Uses the same predicate as the rule above, so blank text is reported once; 2,097,152
            // characters passes and 2,097,153 fails.
            RuleFor(x => x.Description)
                 .Length(1, DescriptionMaxLength)
                 .When(x => NotNullOrWhitespace(x.Description))
                 .WithName("Notes");
        }
    }
}
