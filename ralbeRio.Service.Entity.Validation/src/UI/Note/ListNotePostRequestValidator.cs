/*
 * Validates a new list note. After the base constructor's rules, Description must pass the
 * inherited NotNullOrWhitespace check and then a length cap. NoteId is not checked.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ListNotePostRequest.
    /// </summary>
    public class ListNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListNotePostRequest>
    {
        #region Members
        /// <summary>
        /// The description maximum length
        /// </summary>
        private const int DescriptionMaxLength = 2 * 1024 * 1024; //2 MB
        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNotePostRequestValidator"/> class.
        /// </summary>
        public ListNotePostRequestValidator()
        {
            // There is no When guard, so a null Description is also run through
            // NotNullOrWhitespace, unlike in the patch validators.
            RuleFor(x => x.Description)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Runs only once the content check holds, so one bad value yields one message. Length
            // counts characters, up to 2,097,152, and "Notes" replaces the property name in the
            // message.
            RuleFor(x => x.Description)
                .Length(1, DescriptionMaxLength)
                .When(x => NotNullOrWhitespace(x.Description))
                .WithName("Notes");
        }
        #endregion.
    }
}
