/*
 * Validates requirement editor config fetch requests with only the inherited project-specific
 * rules; no rules are added here.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Requirement
{
    public class RequirementEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Requirement.RequirementEditorConfigGetRequest>
    {
        public RequirementEditorConfigGetRequestValidator() : base()
        {

        }
    }
}
