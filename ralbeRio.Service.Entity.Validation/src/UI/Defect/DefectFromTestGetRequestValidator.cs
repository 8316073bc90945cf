/*
 * Requires a positive TestRunItemId when getting defect data from a test run item.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Request validator for 'DefectFromTestGetRequest'
	/// </summary>
	public class DefectFromTestGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectFromTestGetRequest>
	{
		public DefectFromTestGetRequestValidator()
		{
			// Zero and any negative id fail.
			RuleFor(x => x.TestRunItemId)
				.GreaterThan(0);
		}
	}
}
