/*
 * Validates workflow field patch requests on top of the project-specific base rules: it requires a
 * non-empty Items collection, checks each item with WorkflowFieldValidator and requires a
 * non-empty Status.
 */
using ralbeRio.Service.Entity.UI.Workflow;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowFieldPatchRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : WorkflowFieldPatchRequestBase
    {
        public WorkflowFieldPatchRequestValidator()
        {
            // The When guard covers only the collection validator before it; NotNull and NotEmpty
            // follow it, so a null or empty Items list still fails.
            RuleFor(x => x.Items)
                .SetCollectionValidator(new WorkflowFieldValidator())
                .When(x => x.Items != null)
                .NotNull()
                .NotEmpty();
            
            // Status is required.
            RuleFor(x => x.Status)
                .NotEmpty();
        }
    }
}
