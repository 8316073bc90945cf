/*
 * Applies only the project-specific base rules to any workflow get request type.
 */
using ralbeRio.Service.Entity.UI.Workflow;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowGetRequestValidator<T>: ProjectSpecificDtoRequestBaseValidator<T> where T: WorkflowGetRequestBase
    {
    }
}
