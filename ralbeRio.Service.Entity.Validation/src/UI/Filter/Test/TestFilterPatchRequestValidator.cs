/*
 * Validates TestFilterPatchRequest with the shared filter patch rules from
 * FilterPatchRequestValidator, adding none.
 */
using ralbeRio.Service.Entity.UI.Filter.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Filter.Test
{
    public class TestFilterPatchRequestValidator : FilterPatchRequestValidator<TestFilterPatchRequest>
    {
        public TestFilterPatchRequestValidator()
        {
        }
    }
}
