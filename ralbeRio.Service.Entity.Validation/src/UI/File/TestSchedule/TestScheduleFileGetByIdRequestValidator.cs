using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileGetByIdRequest"/>.
    /// </summary>
    public class TestScheduleFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileGetByIdRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestScheduleFileGetByIdRequestValidator"/> class.
        /// </summary>
        public TestScheduleFileGetByIdRequestValidator()
        {
            // Fetching by id needs a positive value; zero or a negative one fails here.
            RuleFor(x => x.FileId)
                .GreaterThan(0);
        }
    }
}
