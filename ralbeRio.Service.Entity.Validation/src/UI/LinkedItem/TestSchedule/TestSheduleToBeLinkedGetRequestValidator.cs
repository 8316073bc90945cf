using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSchedule
{
    /// <summary>
    ///     TestScheduleToBeLinkedGetRequest Validator.
    ///     Validates request.
    /// </summary>
    public class TestSheduleToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSheduleToBeLinkedGetRequest>
    {
    }
}
