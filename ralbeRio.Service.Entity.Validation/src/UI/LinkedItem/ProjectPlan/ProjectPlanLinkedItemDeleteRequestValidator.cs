/*
 * Validates a request to delete a project plan link, adding one rule to those of its base
 * validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectPlan
{
    public class ProjectPlanLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectPlanLinkedItemDeleteRequest>
    {
        public ProjectPlanLinkedItemDeleteRequestValidator()
        {
            // A LinkId of 0 or below fails.
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
