using ralbeRio.Service.Entity.UI.Recent.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.Defect
{
	/// <summary>
	/// Validator for <see cref="DefectRecentGetRequest"/>
	/// </summary>
	public class DefectRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectRecentGetRequest>
	{
	}
}
