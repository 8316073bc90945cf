using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Validator for UI DTO 'DefectDeleteRequest'
	/// </summary>
	public class DefectDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectDeleteRequest>
	{
		/// <summary>
		/// No extra rules; id and project validation are inherited from the base validator.
		/// </summary>
		public DefectDeleteRequestValidator()
		{
		}
	}
}
