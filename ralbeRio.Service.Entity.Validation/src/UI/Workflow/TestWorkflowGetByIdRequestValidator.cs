/*
 * Validates test workflow get-by-id requests, reusing the generic get-by-id rules unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowGetByIdRequestValidator: WorkflowGetByIdRequestValidator<TestWorkflowGetByIdRequest>
    {
    }
}
