using ralbeRio.Service.Entity.UI.File.TestRunResult;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestRunResult
{
    /// <summary>
    /// Validator for <see cref="TestRunResultFileDownloadRequest"/>.
    /// </summary>
    public class TestRunResultFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunResultFileDownloadRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestRunResultFileDownloadRequestValidator"/> class.
        /// </summary>
        public TestRunResultFileDownloadRequestValidator()
        {
            // A run result download needs a positive id; zero or a negative value fails.
            RuleFor(x => x.FileId)
                .GreaterThan(0);
        }
    }
}
