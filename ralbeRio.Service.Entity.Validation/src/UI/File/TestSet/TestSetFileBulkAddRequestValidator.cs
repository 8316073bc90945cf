/*
 * Checks a request adding several files to a test set: the list must hold at least one file, and
 * each file passes FileForAddValidator.
 */
using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.TestSet;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    public class TestSetFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFileBulkAddRequest>
    {
        public TestSetFileBulkAddRequestValidator()
        {
            RuleFor(x => x.Files).NotEmpty();

            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
    }
}
