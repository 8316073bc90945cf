/*
 * Validates TestColumnLayoutPostRequest with the inherited project-specific rules plus a check
 * that LayoutColumns is not negative, so 0 passes and -1 fails.
 */
using ralbeRio.Service.Entity.UI.Config.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Test
{
    public class TestColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestColumnLayoutPostRequest>
    {
        public TestColumnLayoutPostRequestValidator()
        {
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
