/*
 * Adds no rules of its own, so all checks come from its base validator.
 */
using ralbeRio.Service.Entity.UI.CBTLiveTest;

namespace ralbeRio.Service.Entity.Validation.UI.CBTLiveTest
{
	public class CBTLiveTestDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<CBTLiveTestDeleteRequest>
	{
		public CBTLiveTestDeleteRequestValidator()
		{
		}
	}
}
