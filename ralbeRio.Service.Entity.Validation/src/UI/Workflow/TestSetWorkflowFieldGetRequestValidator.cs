/*
 * Checks test set workflow field get requests; it adds no rules to those of the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowFieldGetRequestValidator :
        WorkflowFieldGetRequestValidator<TestSetWorkflowFieldGetRequest>
    {
    }
}
