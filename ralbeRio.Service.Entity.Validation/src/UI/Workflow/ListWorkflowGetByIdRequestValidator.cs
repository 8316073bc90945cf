/*
 * Validates list workflow get-by-id requests: the inherited id and project rules plus a positive
 * list manager id.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ListWorkflowGetByIdRequestValidator: WorkflowGetByIdRequestValidator<ListWorkflowGetByIdRequest>
    {
        public ListWorkflowGetByIdRequestValidator()
        {
            // ListManagerId must be at least 1; 0 fails.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
