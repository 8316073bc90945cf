/*
 * Validates task creation requests on top of the project-specific base rules. A title is
 * length-checked only when it is not blank, and the id and hour fields must not be negative.
 */
using ralbeRio.Service.Entity.UI.Task;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.ProjectTask
{
    public class ProjectTaskPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TaskPostRequest>
    {
        public ProjectTaskPostRequestValidator()
        {
            // A null, empty or whitespace-only title skips the 255-character limit and passes
            // here.
            When(x => !string.IsNullOrWhiteSpace(x.Title), () =>
            {
                RuleFor(x => x.Title).Length(0, 255);
            });

            // Zero passes for each id and hour field below, so only negative values such as -1 or
            // -0.5 fail.
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0.00M);
            RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0.00M);
            RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0.00M);
        }
    }
}
