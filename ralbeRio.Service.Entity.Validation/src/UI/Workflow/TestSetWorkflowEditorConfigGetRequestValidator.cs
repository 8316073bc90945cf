/*
 * Test set workflow editor config validator. It adds no rules, so only the inherited ProjectId
 * greater-than-zero and allowed-project checks apply.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow.TestSet;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowEditorConfigGetRequestValidator : WorkflowEditorConfigGetRequestValidator<TestSetWorkflowEditorConfigGetRequest>
    {
        public TestSetWorkflowEditorConfigGetRequestValidator()
        {
        }
    }
}
