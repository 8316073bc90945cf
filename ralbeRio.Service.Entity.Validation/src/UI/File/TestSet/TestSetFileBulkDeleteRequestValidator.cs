/*
 * Checks a request removing several files from a test set: the id list must not be null or empty.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    public class TestSetFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFileBulkDeleteRequest>
    {
        public TestSetFileBulkDeleteRequestValidator()
        {
            RuleFor(x => x.FileIds).NotEmpty();
        }
    }
}
