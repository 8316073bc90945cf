using ralbeRio.Service.Entity.UI.RecentCreated.Release;

namespace ralbeRio.Service.Entity.Validation.UI.RecentCreated.Release
{
	/// <summary>
	/// Validator for <see cref="ReleaseRecentCreatedGetRequest"/>
	/// </summary>
	public class ReleaseRecentCreatedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseRecentCreatedGetRequest>
	{
	}
}
