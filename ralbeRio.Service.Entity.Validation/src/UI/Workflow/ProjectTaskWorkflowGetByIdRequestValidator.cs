/*
 * Validates project task workflow get-by-id requests, reusing the generic get-by-id rules
 * unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowGetByIdRequestValidator : WorkflowGetByIdRequestValidator<ProjectTaskWorkflowGetByIdRequest>
    {
    }
}
