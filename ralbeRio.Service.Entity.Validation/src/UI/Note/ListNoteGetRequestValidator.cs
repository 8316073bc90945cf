using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.List;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ListNoteGetRequest.
    /// </summary>
    public class ListNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ListNoteGetRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNoteGetRequestValidator"/> class.
        /// </summary>
        public ListNoteGetRequestValidator()
        {
        }
        #endregion
    }
}
