/*
 * Checks post requests: TestConfigId is optional, but a supplied value must be greater than zero,
 * and the base class rules also apply.
 */
using ralbeRio.Service.Entity.UI.CBTLiveTest;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.CBTLiveTest
{
	public class CBTLiveTestPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<CBTLiveTestPostRequest>
	{
		public CBTLiveTestPostRequestValidator()
		{
			When(x => x.TestConfigId.HasValue, () =>
			{
				RuleFor(x => x.TestConfigId).GreaterThan(0);
			});
		}
	}
}
