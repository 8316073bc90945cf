/*
 * Validates a test field width post request using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.TestRunner.Fields;

namespace ralbeRio.Service.Entity.Validation.TestRunner.Fields
{
    public class TestFieldWidthPostRequestValidator:ProjectSpecificDtoRequestBaseValidator<TestFieldWidthPostRequest>
    {
        public TestFieldWidthPostRequestValidator()
        {
        }
    }
}
