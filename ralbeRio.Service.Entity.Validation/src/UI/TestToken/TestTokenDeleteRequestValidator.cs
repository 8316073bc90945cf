/*
 * Validates token delete requests through its base validator alone.
 */
using ralbeRio.Service.Entity.UI.TestToken;

namespace ralbeRio.Service.Entity.Validation.UI.TestToken
{
	public class TestTokenDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
		TestTokenDeleteRequest>
	{
	}
}
