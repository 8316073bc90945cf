/*
 * Checks a request adding several files to a test step: the list must hold at least one file, and
 * each file passes FileForAddValidator.
 */
using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestStep
{
    public class TestStepFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepFileBulkAddRequest>
    {
        public TestStepFileBulkAddRequestValidator()
        {
            RuleFor(x => x.Files).NotEmpty();

            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
    }
}
