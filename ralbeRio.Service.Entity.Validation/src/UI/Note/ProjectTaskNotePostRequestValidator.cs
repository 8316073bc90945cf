/*
 * Validates creation of a project-task note. After the base constructor's rules, Description has
 * to pass NotNullOrWhitespace and stay within a character limit. No note id is checked.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ProjectTaskNotePostRequest.
    /// </summary>
    public class ProjectTaskNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskNotePostRequest>
    {
        #region Members
        /// <summary>
        /// The description maximum length
        /// </summary>
        private const int DescriptionMaxLength = 2 * 1024 * 1024; //2 MB
        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTaskNotePostRequestValidator"/> class.
        /// </summary>
        public ProjectTaskNotePostRequestValidator()
        {
            // Applies unconditionally, so null Description is also run through NotNullOrWhitespace
            // here, unlike in the patch validator.
            RuleFor(x => x.Description)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Checked only when the content rule holds, which avoids a second error for the same
            // blank value. The limit works out to 2,097,152 characters, reported under the name
            // "Notes".
            RuleFor(x => x.Description)
                .Length(1, DescriptionMaxLength)
                .When(x => NotNullOrWhitespace(x.Description))
                .WithName("Notes");
        }
        #endregion.
    }
}
