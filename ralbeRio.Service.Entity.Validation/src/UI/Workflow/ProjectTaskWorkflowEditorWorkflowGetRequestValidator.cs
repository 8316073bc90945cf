/*
 * Project task workflow editor workflow request validator. It adds no rules of its own, so it
 * applies only the inherited ProjectId and allowed-project checks.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowEditorWorkflowGetRequestValidator : WorkflowEditorWorkflowGetRequestValidator<ProjectTaskWorkflowEditorWorkflowGetRequest>
    {
        public ProjectTaskWorkflowEditorWorkflowGetRequestValidator()
        {
        }
    }
}
