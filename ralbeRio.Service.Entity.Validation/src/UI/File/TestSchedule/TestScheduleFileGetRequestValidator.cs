using ralbeRio.Service.Entity.UI.File.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSchedule
{
    /// <summary>
    /// Validator for <see cref="TestScheduleFileGetRequest"/>.
    /// </summary>
    public class TestScheduleFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleFileGetRequest>
    {
    }
}
