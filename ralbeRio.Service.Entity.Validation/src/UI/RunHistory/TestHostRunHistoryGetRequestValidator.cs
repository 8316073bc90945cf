/*
 * Rejects test-host run-history get requests whose Id is not greater than zero, such as 0 or -5.
 */
using ralbeRio.Service.Entity.UI.RunHistory;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.RunHistory
{
	public class TestHostRunHistoryGetRequestValidator : BaseValidator<TestHostRunHistoryGetRequest>, IDtoValidator
	{
		public TestHostRunHistoryGetRequestValidator()
		{
			RuleFor(x => x.Id).GreaterThan(0);
		}
	}
}
