/*
 * Validates a patch to a project-task note. Beyond the base constructor's rules, NoteId must be
 * positive, and a Description is checked for content and size only when the request carries one.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    /// <summary>
    /// Validates ProjectTaskNotePatchRequest.
    /// </summary>
    public class ProjectTaskNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskNotePatchRequest>
    {
        #region Members
        /// <summary>
        /// The description maximum length
        /// </summary>
        private const int DescriptionMaxLength = 2 * 1024 * 1024; //2 MB
        #endregion

        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTaskNotePatchRequestValidator"/> class.
        /// </summary>
        public ProjectTaskNotePatchRequestValidator()
        {
            // Any id of 0 or below fails.
            RuleFor(x => x.NoteId).GreaterThan(0);

            // Guarded by a null check, so a request without Description passes. A non-null value
            // that fails NotNullOrWhitespace reports NoteDescriptionFieldMessage.
            RuleFor(x => x.Description)
                .Must(NotNullOrWhitespace)
                .When(x => x.Description != null)
                .WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);

            // Skipped whenever NotNullOrWhitespace fails, so an empty or blank value produces only
            // the message above. Otherwise the text may hold up to 2,097,152 characters.
            RuleFor(x => x.Description)
                .Length(1, DescriptionMaxLength)
                .When(x => NotNullOrWhitespace(x.Description))
                .WithName("Notes");
        }
        #endregion
    }
}
