/*
 * Validates get-all-tokens requests through its base validator alone.
 */
using ralbeRio.Service.Entity.UI.TestToken;

namespace ralbeRio.Service.Entity.Validation.UI.TestToken
{
	public class TestTokenGetAllByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
		TestTokenGetAllByTestIdRequest>
	{}
}
