/*
 * Checks a partial update to a test host file with the same rules as the test configuration patch
 * validator: a positive file id, plus length limits applied only to fields that are supplied.
 */
using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFilePatchRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFilePatchRequest}" />
    public class TestHostFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFilePatchRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFilePatchRequestValidator"/> class.
        /// </summary>
        public TestHostFilePatchRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            // A null Title, or one NotNullOrWhitespace rejects, skips the check; otherwise a title
            // over 255 characters fails.
            RuleFor(t => t.Title).Length(1,255).When(t=> t.Title != null && NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Comments).Length(0, 8000).When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));
            RuleFor(t => t.FileName).Length(1, 255).When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
