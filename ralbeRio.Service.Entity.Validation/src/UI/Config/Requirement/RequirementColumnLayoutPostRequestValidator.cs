/*
 * Checks requirement column layout posts against the inherited project-specific rules plus a lower
 * bound on layout columns.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Requirement
{
    public class RequirementColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Requirement.RequirementColumnLayoutPostRequest>
    {
        public RequirementColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, so 0 passes and -1 fails.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
