/*
 * Validates release get-by-id requests solely through rules inherited from its base validator.
 */
using AlmeVia.Service.Entity.Releases;

namespace AlmeVia.Service.Entity.Validation.Release
{
    public class RequestReleaseGetByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestReleaseGetById>
    {
    }
}
