using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ListNoteGetByIdRequest.
    /// </summary>
    public class ListNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListNoteGetByIdRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNoteGetByIdRequestValidator"/> class.
        /// </summary>
        public ListNoteGetByIdRequestValidator()
        {
            // Same positive-id rule as for deleting a list note, so a note id of zero never
            // reaches the lookup.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
        #endregion.
    }
}
