/*
 * Validates requests for requirement combo elements used in linking by adding a folder id check to
 * the rules of the project-specific base validator.
 */
using ralbeRio.Service.Entity.UI.Requirement;

using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    public class RequirementComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementComboElementsForLinkingGetRequest>
    {
        public RequirementComboElementsForLinkingGetRequestValidator()
        {
            // Zero passes, so only a negative FolderId fails.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
