/*
 * Validates TestFilterGetByIdRequest using only the rules inherited from
 * EntityIdAndProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.UI.Filter.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Filter.Test
{
    public class TestFilterGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFilterGetByIdRequest>
    {
        public TestFilterGetByIdRequestValidator()
        {
        }
    }
}
