/*
 * Checks defect column layout posts against the inherited project-specific rules and a lower bound
 * on the column count.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Defect
{
    public class DefectColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Defect.DefectColumnLayoutPostRequest>
    {
        public DefectColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, so 0 passes and -1 fails.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
