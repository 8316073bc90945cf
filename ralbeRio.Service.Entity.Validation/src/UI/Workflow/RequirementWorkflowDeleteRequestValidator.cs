/*
 * Validates requirement workflow delete requests using only the generic workflow delete rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class RequirementWorkflowDeleteRequestValidator : WorkflowDeleteRequestValidator<RequirementWorkflowDeleteRequest>
    {
    }
}
