/*
 * Validates requirement config fetch requests with only the project-specific base rules; this
 * class adds none.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Requirement
{
    public class RequirementConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Requirement.RequirementConfigGetRequest>
    {
        public RequirementConfigGetRequestValidator() : base()
        {

        }
    }
}
