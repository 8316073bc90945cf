using ralbeRio.Service.Entity.UI.Recent.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.Requirement
{
	/// <summary>
	/// Validator for <see cref="RequirementRecentGetRequest"/>
	/// </summary>
	public class RequirementRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementRecentGetRequest>
	{
	}
}
