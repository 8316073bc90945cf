/*
 * Validates TestHostColumnLayoutPostRequest with the inherited project-specific rules plus a check
 * that LayoutColumns is zero or more, so -1 fails.
 */
using ralbeRio.Service.Entity.UI.Config.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestHost
{
    internal class TestHostColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostColumnLayoutPostRequest>
    {
        public TestHostColumnLayoutPostRequestValidator()
        {
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
