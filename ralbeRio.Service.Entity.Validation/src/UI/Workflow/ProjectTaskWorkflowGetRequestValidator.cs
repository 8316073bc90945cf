/*
 * Validates project task workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowGetRequestValidator: WorkflowGetRequestValidator<ProjectTaskWorkflowGetRequest>
    {
    }
}
