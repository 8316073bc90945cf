/*
 * Validates RequestRequirementById requests through the inherited base validator alone, adding no
 * rules.
 */
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
    internal class RequestRequirementByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestRequirementById>
    {
    }
}
