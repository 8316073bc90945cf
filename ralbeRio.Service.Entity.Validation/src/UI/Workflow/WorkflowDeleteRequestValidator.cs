/*
 * Applies the entity-id and project rules of EntityIdAndProjectSpecificDtoRequestBaseValidator to
 * any workflow delete request type.
 */
using ralbeRio.Service.Entity.UI.Workflow;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowDeleteRequestValidator<T>: EntityIdAndProjectSpecificDtoRequestBaseValidator<T> where T: WorkflowDeleteRequestBase
    {
    }
}
