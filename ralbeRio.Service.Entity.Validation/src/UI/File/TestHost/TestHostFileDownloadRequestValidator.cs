using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFileDownloadRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFileDownloadRequest}" />
    public class TestHostFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileDownloadRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFileDownloadRequestValidator"/> class.
        /// </summary>
        public TestHostFileDownloadRequestValidator()
        {
            // Only positive file ids pass, so 0 (the default for an unset number) and negatives
            // are rejected. The entity and project checks come from the base validator's
            // constructor, which runs first.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
