using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ProjectTaskNoteDeleteRequest.
    /// </summary>
    public class ProjectTaskNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskNoteDeleteRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTaskNoteDeleteRequestValidator"/> class.
        /// </summary>
        public ProjectTaskNoteDeleteRequestValidator()
        {
            // Task notes follow the same rule as list notes: the note id must be positive.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
        #endregion.
    }
}
