using ralbeRio.Service.Entity.UI.File.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for <see cref="TestHostFileBulkDeleteRequest"/>.
    /// </summary>
    public class TestHostFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileBulkDeleteRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestHostFileBulkDeleteRequestValidator"/> class.
        /// </summary>
        public TestHostFileBulkDeleteRequestValidator()
        {
            // The id list must hold at least one entry; null or empty fails.
            RuleFor(x => x.FileIds)
                .NotEmpty();
        }
    }
}
