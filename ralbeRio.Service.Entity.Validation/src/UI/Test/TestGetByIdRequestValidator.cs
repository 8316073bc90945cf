/*
 * Adds no rules of its own, so a get-by-id request is checked only by the inherited entity-id and
 * project rules.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestGetByIdRequest>
    {
        public TestGetByIdRequestValidator()
        {
        }
    }
}
