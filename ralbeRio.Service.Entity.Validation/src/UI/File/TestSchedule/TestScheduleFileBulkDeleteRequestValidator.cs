using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileBulkDeleteRequest"/>.
    /// </summary>
    public class TestScheduleFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileBulkDeleteRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFileBulkDeleteRequestValidator"/> class.
        /// </summary>
        public TestScheduleFileBulkDeleteRequestValidator()
        {
            // An empty or null id list is rejected, so a bulk delete always names at least one
            // file.
            RuleFor(x => x.FileIds)
                .NotEmpty();
        }
    }
}
