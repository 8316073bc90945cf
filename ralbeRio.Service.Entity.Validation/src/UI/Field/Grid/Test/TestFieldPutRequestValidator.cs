/*
 * Adds no rules of its own, so a TestFieldPutRequest gets only the checks inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.UI.Field.Grid.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Grid.Test
{
    public class TestFieldPutRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFieldPutRequest>
    {
        public TestFieldPutRequestValidator()
        {
        }
    }
}
