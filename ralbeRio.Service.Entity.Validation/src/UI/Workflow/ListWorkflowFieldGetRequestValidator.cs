/*
 * Validates list workflow field get requests: the inherited generic rules plus a required positive
 * list manager id.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ListWorkflowFieldGetRequestValidator: WorkflowFieldGetRequestValidator<ListWorkflowFieldGetRequest>
    {
        public ListWorkflowFieldGetRequestValidator()
        {
            // ListManagerId must be at least 1, so 0 or any negative value fails.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
