/*
 * List workflow editor config validator. On top of the inherited ProjectId and allowed-project
 * checks, it requires a positive ListManagerId, so a value of 0 fails.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow.List;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ListWorkflowEditorConfigGetRequestValidator : WorkflowEditorConfigGetRequestValidator<ListWorkflowEditorConfigGetRequest>
    {
        public ListWorkflowEditorConfigGetRequestValidator()
        {
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
