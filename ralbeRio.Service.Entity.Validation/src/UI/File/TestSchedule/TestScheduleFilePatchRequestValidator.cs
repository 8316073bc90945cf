/*
 * Checks a partial file update on top of the base validator's rules. FileId must be positive.
 * Title, Comments and FileName are length-checked only when the value is non-null and
 * NotNullOrWhitespace returns true for it, so a field that is left out skips its rule.
 */
using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFilePatchRequest"/>.
    /// </summary>
    public class TestScheduleFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFilePatchRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFilePatchRequestValidator"/> class.
        /// </summary>
        public TestScheduleFilePatchRequestValidator()
        {
            // A FileId of 0 or -3 fails, and 1 passes.
            RuleFor(x => x.FileId)
                .GreaterThan(0);

            // The bounds are inclusive character counts: a 255-character title passes and a
            // 256-character one fails.
            RuleFor(t => t.Title)
                .Length(1, 255)
                .When(t => t.Title != null && NotNullOrWhitespace(t.Title));

            // With a lower bound of 0, only the 8000-character maximum takes effect.
            RuleFor(t => t.Comments)
                .Length(0, 8000)
                .When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));

            // Uses the same inclusive 1–255 bound as Title, under the same When condition.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
