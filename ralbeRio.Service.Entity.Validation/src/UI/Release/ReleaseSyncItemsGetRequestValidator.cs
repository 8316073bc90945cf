using ralbeRio.Service.Entity.UI.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    /// <summary>
    /// Validator for <see cref="ReleaseSyncItemsGetRequest"/>
    /// </summary>
    public class ReleaseSyncItemsGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseSyncItemsGetRequest>
    {
    }
}
