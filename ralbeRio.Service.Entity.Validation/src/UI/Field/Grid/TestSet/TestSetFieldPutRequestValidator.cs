/*
 * Adds no rules of its own, so a TestSetFieldPutRequest gets only the checks inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.UI.Field.Grid.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Grid.TestSet
{
    public class TestSetFieldPutRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetFieldPutRequest>
    {
        public TestSetFieldPutRequestValidator()
        {
        }
    }
}
