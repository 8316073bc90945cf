/*
 * Checks release column layout posts against the inherited project-specific rules plus a lower
 * bound on layout columns.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Release
{
    public class ReleaseColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Release.ReleaseColumnLayoutPostRequest>
    {
        public ReleaseColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, so zero columns are accepted and any negative count is
            // rejected.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
