/*
 * Validates a request to delete a project task link, adding one rule to those of its base
 * validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectTask
{
    public class ProjectTaskLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskLinkedItemDeleteRequest>
    {
        public ProjectTaskLinkedItemDeleteRequestValidator()
        {
            // A LinkId of 0 or below fails.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
