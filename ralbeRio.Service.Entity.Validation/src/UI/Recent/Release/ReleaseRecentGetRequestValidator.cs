using ralbeRio.Service.Entity.UI.Recent.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.Release
{
	/// <summary>
	/// Validator for <see cref="ReleaseRecentGetRequest"/>
	/// </summary>
	public class ReleaseRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseRecentGetRequest>
	{
	}
}
