/*
 * Validates requirement workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class RequirementWorkflowGetRequestValidator : WorkflowGetRequestValidator<RequirementWorkflowGetRequest>
    {
    }
}
