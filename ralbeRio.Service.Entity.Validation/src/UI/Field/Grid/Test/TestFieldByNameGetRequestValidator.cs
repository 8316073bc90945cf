/*
 * Adds no rules of its own, so a TestFieldByNameGetRequest gets only the checks inherited from
 * ProjectSpecificDtoRequestBaseValidator.
 */
using ralbeRio.Service.Entity.UI.Field.Grid.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Field.Grid.Test
{
    public class TestFieldByNameGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFieldByNameGetRequest>
    {
        public TestFieldByNameGetRequestValidator()
        {
        }
    }
}
