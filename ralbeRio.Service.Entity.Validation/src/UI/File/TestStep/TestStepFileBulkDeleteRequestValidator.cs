/*
 * Checks a request removing several files from a test step: the id list must not be null or empty.
 */
using ralbeRio.Service.Entity.UI.File.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestStep
{
    public class TestStepFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepFileBulkDeleteRequest>
    {
        public TestStepFileBulkDeleteRequestValidator()
        {
            RuleFor(x => x.FileIds).NotEmpty();
        }
    }
}
