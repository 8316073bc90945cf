/*
 * Requires a positive ExploratoryTestId on requests for defect data from an exploratory test, in
 * addition to the base project rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Request validator for 'DefectFromExploratoryTestGetRequest'
	/// </summary>
	public class DefectFromExploratoryTestGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectFromExploratoryTestGetRequest>
	{
		public DefectFromExploratoryTestGetRequestValidator()
		{
			// GreaterThan excludes zero, so 0 fails along with negatives.
			RuleFor(x => x.ExploratoryTestId).GreaterThan(0);
		}
	}
}
