/*
 * Adds no rules of its own, so only the inherited base validator's rules apply.
 */
using AlmeVia.Service.Entity.ProjectTask;

namespace AlmeVia.Service.Entity.Validation.ProjectTask;

public class RequestProjectTaskByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<
    RequestProjectTaskById>
{
}
