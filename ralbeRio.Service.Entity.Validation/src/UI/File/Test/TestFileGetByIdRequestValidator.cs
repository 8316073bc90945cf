/*
 * Checks a request to fetch one test file by id, adding to the base validator's rules that the
 * file id exceeds zero.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFileGetByIdRequest>
    {
        public TestFileGetByIdRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
