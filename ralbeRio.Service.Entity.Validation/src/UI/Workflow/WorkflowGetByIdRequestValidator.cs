/*
 * Applies the entity-id and project rules of EntityIdAndProjectSpecificDtoRequestBaseValidator to
 * any workflow get-by-id request type.
 */
using ralbeRio.Service.Entity.UI.Workflow;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowGetByIdRequestValidator<T>: EntityIdAndProjectSpecificDtoRequestBaseValidator<T> where T: WorkflowGetByIdRequestBase
    {
    }
}
