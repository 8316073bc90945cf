/*
 * Checks a partial file update on top of the base validator's rules. FileId must be positive.
 * Title, Comments and FileName are length-checked only when the value is non-null and
 * NotNullOrWhitespace returns true for it, so fields that are left out skip their checks.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    /// <summary>
    /// Validator for <see cref="TestSetFilePatchRequest"/>.
    /// </summary>
    public class TestSetFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFilePatchRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestSetFilePatchRequestValidator"/> class.
        /// </summary>
        public TestSetFilePatchRequestValidator()
        {
            // A FileId of 0 or a negative value fails, and 1 passes.
            RuleFor(x => x.FileId)
                .GreaterThan(0);

            // The limits are inclusive: 255 characters pass and 256 fail.
            RuleFor(t => t.Title)
                .Length(1, 255)
                .When(t => t.Title != null && NotNullOrWhitespace(t.Title));

            // With a lower bound of 0, only the 8000-character maximum applies.
            RuleFor(t => t.Comments)
                .Length(0, 8000)
                .When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));

            // Applies the same inclusive 1–255 bound as Title, under the same condition.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
