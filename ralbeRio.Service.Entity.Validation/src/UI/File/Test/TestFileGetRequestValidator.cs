/*
 * Adds no rules of its own, so a request to list a test's files is checked only by the base
 * validator.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFileGetRequest>
    {
        public TestFileGetRequestValidator()
        {
        }
    }
}
