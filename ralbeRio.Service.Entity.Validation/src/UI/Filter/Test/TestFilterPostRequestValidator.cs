/*
 * Validates TestFilterPostRequest with the shared filter post rules from
 * FilterPostRequestValidator, adding none.
 */
using ralbeRio.Service.Entity.UI.Filter.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Filter.Test
{
    public class TestFilterPostRequestValidator : FilterPostRequestValidator<TestFilterPostRequest>
    {
        public TestFilterPostRequestValidator()
        {
        }
    }
}
