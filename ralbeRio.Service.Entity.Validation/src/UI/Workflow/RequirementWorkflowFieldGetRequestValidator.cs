/*
 * Checks requirement workflow field get requests; the formatting differs, but it adds no rules
 * beyond the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class
        RequirementWorkflowFieldGetRequestValidator : WorkflowFieldGetRequestValidator<
            RequirementWorkflowFieldGetRequest>
    {
    }
}
