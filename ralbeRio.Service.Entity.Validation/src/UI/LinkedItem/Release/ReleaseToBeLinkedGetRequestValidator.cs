/*
 * Validates a request for releases that can be linked, using only its base validator's rules.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Release;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.Release
{
    public class ReleaseToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseToBeLinkedGetRequest>
    {
    }
}
