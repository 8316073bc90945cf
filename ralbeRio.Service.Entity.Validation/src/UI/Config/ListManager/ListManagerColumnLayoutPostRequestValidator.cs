/*
 * Checks list manager column layout posts against the inherited project-specific rules plus a
 * lower bound on layout columns.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.ListManager
{
    public class ListManagerColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ListManager.ListManagerColumnLayoutPostRequest>
    {
        public ListManagerColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, so zero columns pass and any negative count fails.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
