/*
 * Validates version delete requests: the version id must be above 0, so 0 fails and 1 passes.
 */
using ralbeRio.Service.Entity.UI.TestVersions;

namespace ralbeRio.Service.Entity.Validation.UI.TestVersions
{
	public class TestVersionsDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
		TestVersionsDeleteRequest>
	{
		public TestVersionsDeleteRequestValidator()
		{
			RuleFor(x => x.VersionId).GreaterThan(0);
		}
	}
}
