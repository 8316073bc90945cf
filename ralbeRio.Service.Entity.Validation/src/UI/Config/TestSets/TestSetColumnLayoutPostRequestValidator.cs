/*
 * Validates TestSetColumnLayoutPostRequest with the inherited project-specific rules plus a rule
 * that LayoutColumns must be 0 or greater, so -1 is rejected.
 */
using ralbeRio.Service.Entity.UI.Config.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestSets
{
    public class TestSetColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetColumnLayoutPostRequest>
    {
        public TestSetColumnLayoutPostRequestValidator()
        {
            RuleFor(x=>x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
