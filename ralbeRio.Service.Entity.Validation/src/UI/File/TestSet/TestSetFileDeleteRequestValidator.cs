/*
 * Checks a request to delete one test set file, adding to the base validator's rules a file id
 * above zero.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    public class TestSetFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFileDeleteRequest>
    {
        public TestSetFileDeleteRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
