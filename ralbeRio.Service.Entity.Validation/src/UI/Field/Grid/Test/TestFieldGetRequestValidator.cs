/*
 * Adds no rules of its own, so a TestFieldGetRequest gets only the checks inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.UI.Field.Grid.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Grid.Test
{
    public class TestFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFieldGetRequest>
    {
        public TestFieldGetRequestValidator()
        {
        }
    }
}
