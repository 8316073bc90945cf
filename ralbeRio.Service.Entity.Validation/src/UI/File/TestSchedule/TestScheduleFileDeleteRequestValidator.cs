using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileDeleteRequest"/>.
    /// </summary>
    public class TestScheduleFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileDeleteRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFileDeleteRequestValidator"/> class.
        /// </summary>
        public TestScheduleFileDeleteRequestValidator()
        {
            // Deleting needs a real id; zero or a negative value fails before the delete runs.
            RuleFor(x => x.FileId)
                .GreaterThan(0);
        }
    }
}
