/*
 * Validates test workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowDeleteRequestValidator: WorkflowDeleteRequestValidator<TestWorkflowDeleteRequest>
    {
    }
}
