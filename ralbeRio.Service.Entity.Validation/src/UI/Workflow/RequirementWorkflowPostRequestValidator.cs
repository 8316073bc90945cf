/*
 * Validates requirement workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class RequirementWorkflowPostRequestValidator : WorkflowPostRequestValidator<RequirementWorkflowPostRequest>
    {
    }
}
