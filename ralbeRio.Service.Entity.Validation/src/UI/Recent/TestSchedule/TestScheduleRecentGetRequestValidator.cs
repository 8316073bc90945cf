using ralbeRio.Service.Entity.UI.Recent.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.TestSchedule
{
	/// <summary>
	/// Validator for <see cref="TestScheduleRecentGetRequest"/>
	/// </summary>
	public class TestScheduleRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleRecentGetRequest>
	{
	}
}
