using ralbeRio.Service.Entity.UI.File.TestAutomation;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestAutomation
{
    /// <summary>
    /// Validator for TestAutomationFileDownloadRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestAutomationFileDownloadRequest}" />
    public class TestAutomationFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestAutomationFileDownloadRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestAutomationFileDownloadRequestValidator"/> class.
        /// </summary>
        public TestAutomationFileDownloadRequestValidator()
        {
            // An automation file download needs a positive file id. The base validator adds the
            // shared entity and project checks.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
