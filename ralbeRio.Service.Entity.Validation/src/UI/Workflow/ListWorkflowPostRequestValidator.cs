/*
 * Validates list workflow post requests: the inherited status, transition and assignee rules plus
 * a positive ListManagerId.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ListWorkflowPostRequestValidator : WorkflowPostRequestValidator<ListWorkflowPostRequest>
    {
        public ListWorkflowPostRequestValidator()
        {
            // ListManagerId of 0 or below fails.
            RuleFor(x => x.ListManagerId).GreaterThan(0);
        }
    }
}
