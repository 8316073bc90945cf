/*
 * Generic validator for workflow field requests. Beyond the inherited ProjectId and
 * allowed-project checks, it requires Status to pass NotEmpty, so null or empty values fail.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowFieldGetRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : WorkflowFieldGetRequestBase
    {
        public WorkflowFieldGetRequestValidator()
        {
            RuleFor(x => x.Status).NotEmpty();
        }
    }
}
