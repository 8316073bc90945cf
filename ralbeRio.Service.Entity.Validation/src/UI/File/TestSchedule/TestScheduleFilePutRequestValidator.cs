/*
 * Checks a full file update on top of the base validator's rules. FileId must be positive,
 * Comments may hold at most 8000 characters and FileName 1–255. Unlike the patch validator, these
 * length rules have no When condition.
 */
using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFilePutRequest"/>.
    /// </summary>
    public class TestScheduleFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFilePutRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFilePutRequestValidator"/> class.
        /// </summary>
        public TestScheduleFilePutRequestValidator()
        {
            // A FileId of 0 or below fails.
            RuleFor(x => x.FileId)
                .GreaterThan(0);

            // A lower bound of 0 lets an empty comment pass, while 8001 characters fail.
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // An empty string fails the lower bound of 1, and the shared message replaces the
            // default error.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
