using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ProjectTaskNoteGetRequest.
    /// </summary>
    public class ProjectTaskNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskNoteGetRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTaskNoteGetRequestValidator"/> class.
        /// </summary>
        public ProjectTaskNoteGetRequestValidator()
        {
        }
        #endregion
    }
}
