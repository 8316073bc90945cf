/*
 * Adds no rules of its own; the base validator supplies every check.
 */
using ralbeRio.Service.Entity.UI.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    public class ReleaseGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseGetByIdRequest>
    {
    }
}
