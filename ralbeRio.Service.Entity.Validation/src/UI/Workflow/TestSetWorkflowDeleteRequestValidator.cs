/*
 * Validates test set workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowDeleteRequestValidator : WorkflowDeleteRequestValidator<TestSetWorkflowDeleteRequest>
    {
    }
}
