/*
 * Validates test-run get-by-id requests solely through rules inherited from the entity-id and
 * project base validator.
 */
using ralbeRio.Service.Entity.UI.TestRun;

namespace ralbeRio.Service.Entity.Validation.UI.TestRun
{
    public class TestRunGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunGetByIdRequest>
    {
        public TestRunGetByIdRequestValidator() { }
    }
}
