/*
 * Validates file info requests using only its base validator, adding no rules.
 */
using ralbeRio.Service.Entity.UI.TestToken.File;

namespace ralbeRio.Service.Entity.Validation.UI.TestToken.File
{
	public class TestTokenFileInfoGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
		TestTokenFileInfoGetRequest>
	{}
}
