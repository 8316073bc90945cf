using ralbeRio.Service.Entity.UI.RecentCreated.Release;

namespace ralbeRio.Service.Entity.Validation.UI.RecentCreated.Release
{
	/// <summary>
	/// Validator for <see cref="IterationRecentCreatedGetRequest"/>
	/// </summary>
	public class IterationRecentCreatedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<IterationRecentCreatedGetRequest>
	{
	}
}
