/*
 * Validates TestFilterGetRequest using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator, adding none.
 */
using ralbeRio.Service.Entity.UI.Filter.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Filter.Test
{
    public class TestFilterGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFilterGetRequest>
    {
        public TestFilterGetRequestValidator()
        {
        }
    }
}
