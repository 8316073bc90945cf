/*
 * Validates workflow post requests on top of the project-specific base rules, checking the status
 * text, any transition names and an optional auto-assignee value.
 */
using System.Linq;
using ralbeRio.Service.Entity.UI.Workflow;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowPostRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : WorkflowPostRequestBase
    {
        public WorkflowPostRequestValidator()
        {
            // Status is required and may be at most 100 characters long, so a 101-character status
            // fails.
            RuleFor(x => x.Status)
                .NotEmpty()
                .Length(1, 100);

            // Null or empty Transitions pass; otherwise a single blank or whitespace-only entry,
            // such as ["Open", " "], fails the rule.
            RuleFor(x => x.Transitions)
                .Must(x => x.All(t => !string.IsNullOrWhiteSpace(t)))
                .When(x => x.Transitions != null && x.Transitions.Any());

            // The rule is skipped when AutoAssignee is unset; when it is set, -4 passes and -5
            // fails.
            RuleFor(x => x.AutoAssignee)
                .GreaterThanOrEqualTo(-4)
                .When(x => x.AutoAssignee.HasValue);
        }
    }
}
