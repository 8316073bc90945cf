/*
 * Rejects combo-element requests for defect linking whose FolderId is negative, in addition to any
 * rules from the project-specific base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Validator for UI DTO 'DefectComboElementsForLinkingGetRequest'
	/// </summary>
	public class DefectComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectComboElementsForLinkingGetRequest>
    {
		public DefectComboElementsForLinkingGetRequestValidator()
        {
            // Zero is accepted, so FolderId 0 passes while -1 fails.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
