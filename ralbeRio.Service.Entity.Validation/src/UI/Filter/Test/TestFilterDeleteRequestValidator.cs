/*
 * Validates TestFilterDeleteRequest using only the rules inherited from
 * EntityIdAndProjectSpecificDtoRequestBaseValidator, adding none.
 */
using ralbeRio.Service.Entity.UI.Filter.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Filter.Test
{
    public class TestFilterDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFilterDeleteRequest>
    {
        public TestFilterDeleteRequestValidator()
        {
        }
    }
}
