using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ListNoteDeleteRequest.
    /// </summary>
    public class ListNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListNoteDeleteRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNoteDeleteRequestValidator"/> class.
        /// </summary>
        public ListNoteDeleteRequestValidator()
        {
            // NoteId must be positive; zero, the default for an unset integer, fails, while the
            // entity and project ids are checked by the base validator.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
        #endregion
    }
}
