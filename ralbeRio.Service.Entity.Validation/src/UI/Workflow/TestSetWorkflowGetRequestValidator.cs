/*
 * Validates test set workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowGetRequestValidator : WorkflowGetRequestValidator<TestSetWorkflowGetRequest>
    {
    }
}
