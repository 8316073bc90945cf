using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileDownloadRequest"/>.
    /// </summary>
    public class TestScheduleFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileDownloadRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFileDownloadRequestValidator"/> class.
        /// </summary>
        public TestScheduleFileDownloadRequestValidator()
        {
            // A download needs a positive id; zero or a negative value fails before any file is
            // read.
            RuleFor(x => x.FileId)
                .GreaterThan(0);
        }
    }
}
