/*
 * Checks a request to fetch one test set file by id, adding a rule that the file id exceeds zero.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    public class TestSetFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFileGetByIdRequest>
    {
        public TestSetFileGetByIdRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
