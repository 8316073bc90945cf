/*
 * Checks a bulk file-add request on top of the base validator's rules. The Files collection must
 * hold at least one entry, and each entry is then checked by FileForAddValidator.
 */
using ralbeRio.Service.Entity.UI.File.TestHost;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for <see cref="TestHostFileBulkAddRequest"/>.
    /// </summary>
    public class TestHostFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFileBulkAddRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestHostFileBulkAddRequestValidator"/> class.
        /// </summary>
        public TestHostFileBulkAddRequestValidator()
        {
            // A null or empty Files collection fails here.
            RuleFor(x => x.Files)
                .NotEmpty();

            // Runs FileForAddValidator on every element of Files, so one bad entry fails the whole
            // request.
            RuleFor(x => x.Files)
                .SetCollectionValidator(new FileForAddValidator());
        }
    }
}
