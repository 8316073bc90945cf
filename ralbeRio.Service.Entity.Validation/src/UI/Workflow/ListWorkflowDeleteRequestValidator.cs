/*
 * Validates list workflow delete requests: the generic delete rules plus a positive list manager
 * id.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ListWorkflowDeleteRequestValidator: WorkflowDeleteRequestValidator<ListWorkflowDeleteRequest>
    {
        public ListWorkflowDeleteRequestValidator()
        {
            // ListManagerId of 0 or below fails, while 1 passes.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
