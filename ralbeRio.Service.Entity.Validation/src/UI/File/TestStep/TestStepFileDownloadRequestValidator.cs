/*
 * Checks a request to download one test step file, adding to the base validator's rules a file id
 * above zero.
 */
using ralbeRio.Service.Entity.UI.File.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestStep
{
    public class TestStepFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepFileDownloadRequest>
    {
        public TestStepFileDownloadRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
