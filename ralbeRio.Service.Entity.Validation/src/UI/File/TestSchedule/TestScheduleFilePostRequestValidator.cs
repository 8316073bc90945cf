/*
 * Checks a request to add a file on top of the base validator's rules. Comments is limited to 8000
 * characters and FileName to 1–255 characters; no file id is checked here.
 */
using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFilePostRequest"/>.
    /// </summary>
    public class TestScheduleFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFilePostRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFilePostRequestValidator"/> class.
        /// </summary>
        public TestScheduleFilePostRequestValidator()
        {
            // Only the upper limit matters here: a comment of 8001 characters fails.
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // WithMessage swaps the default length error for the shared file-name message.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
