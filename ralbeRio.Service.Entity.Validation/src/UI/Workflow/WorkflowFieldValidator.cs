/*
 * Checks a single workflow field patch item; WorkflowFieldPatchRequestValidator runs it on each
 * entry of a patch request's Items.
 */
using ralbeRio.Service.Entity.UI.Workflow;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowFieldValidator : BaseValidator<WorkflowFieldPatchItem>, IDtoValidator
    {
        public WorkflowFieldValidator()
        {
            // Name must not be empty.
            RuleFor(x => x.Name).NotEmpty();
            // TypeId only has to be present; its value is not range-checked here.
            RuleFor(x => x.TypeId).NotNull();
        }
    }
}
