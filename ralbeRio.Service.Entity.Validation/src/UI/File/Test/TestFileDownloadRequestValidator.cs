/*
 * Checks a request to download a test's file, adding a rule that the file id is positive, so 0 or
 * -1 fail.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFileDownloadRequest>
    {
        public TestFileDownloadRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
