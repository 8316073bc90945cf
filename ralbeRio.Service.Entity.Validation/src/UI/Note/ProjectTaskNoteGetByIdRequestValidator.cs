using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ProjectTaskNoteGetByIdRequest.
    /// </summary>
    public class ProjectTaskNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskNoteGetByIdRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTaskNoteGetByIdRequestValidator"/> class.
        /// </summary>
        public ProjectTaskNoteGetByIdRequestValidator()
        {
            // A note id of zero or less is rejected before any task note is looked up.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
        #endregion.
    }
}
