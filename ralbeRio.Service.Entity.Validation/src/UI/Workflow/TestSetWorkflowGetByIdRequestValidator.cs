/*
 * Validates test set workflow get-by-id requests, reusing the generic get-by-id rules unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowGetByIdRequestValidator : WorkflowGetByIdRequestValidator<TestSetWorkflowGetByIdRequest>
    {
    }
}
