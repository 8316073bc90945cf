/*
 * Validates a paged read of project task links. Limit and Offset may be left out, but when given
 * they must not be negative.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectTask
{
    public class ProjectTaskLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskLinkedItemGetRequest>
    {
        public ProjectTaskLinkedItemGetRequestValidator()
        {
            // A null Limit skips this rule, 0 passes and -1 fails; Offset below is treated the
            // same way.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0)
                                 .When(t => t.Limit.HasValue);

            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0)
                                  .When(t => t.Offset.HasValue);
        }
    }
}
