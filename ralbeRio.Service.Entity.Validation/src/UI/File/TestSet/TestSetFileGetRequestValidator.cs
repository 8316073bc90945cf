/*
 * Defines no rules of its own, so listing a test set's files relies on the base validator alone.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    public class TestSetFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFileGetRequest>
    {
        public TestSetFileGetRequestValidator()
        {
        }
    }
}
