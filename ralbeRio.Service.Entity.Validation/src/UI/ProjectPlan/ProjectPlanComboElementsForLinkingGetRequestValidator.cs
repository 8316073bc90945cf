using ralbeRio.Service.Entity.UI.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.ProjectPlan
{
	/// <summary>
	/// Validator for <see cref="ProjectPlanComboElementsForLinkingGetRequest"/>
	/// </summary>
	public class ProjectPlanComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPlanComboElementsForLinkingGetRequest>
	{
	}
}
