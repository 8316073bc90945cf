using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Validator for UI DTO 'DefectDataGetByIdRequest'
	/// </summary>
	public class DefectDataGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectDataGetByIdRequest>
	{
		/// <summary>
		/// Empty on purpose; the entity id and project checks come from the base validator.
		/// </summary>
		public DefectDataGetByIdRequestValidator()
		{
		}
	}
}
