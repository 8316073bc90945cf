/*
 * Validates a list-note patch. After the base constructor's rules, it requires a positive NoteId
 * and checks Description only when one is sent, first its content and then its length.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ListNotePatchRequest.
    /// </summary>
    public class ListNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListNotePatchRequest>
    {
        #region Members
        /// <summary>
        /// The description maximum length
        /// </summary>
        private const int DescriptionMaxLength = 2 * 1024 * 1024; //2 MB
        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNotePatchRequestValidator"/> class.
        /// </summary>
        public ListNotePatchRequestValidator()
        {
            // Rejects 0 and negative ids.
            RuleFor(x => x.NoteId).GreaterThan(0);

            // A null Description skips this rule, so omitting the field passes. A sent value that
            // fails NotNullOrWhitespace gets NoteDescriptionFieldMessage.
            RuleFor(x => x.Description)
                .Must(NotNullOrWhitespace)
                .When(x => x.Description != null)
                .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Uses the same predicate as a guard, so a value rejected above is not reported twice.
            // The cap is 2,097,152 characters.
            RuleFor(x => x.Description)
                .Length(1, DescriptionMaxLength)
                .When(x => NotNullOrWhitespace(x.Description))
                .WithName("Notes");
        }
        #endregion
    }
}
