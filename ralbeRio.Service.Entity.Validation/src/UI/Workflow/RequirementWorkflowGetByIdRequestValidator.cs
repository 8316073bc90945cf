/*
 * Validates requirement workflow get-by-id requests, reusing the generic get-by-id rules
 * unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class RequirementWorkflowGetByIdRequestValidator : WorkflowGetByIdRequestValidator<RequirementWorkflowGetByIdRequest>
    {
    }
}
