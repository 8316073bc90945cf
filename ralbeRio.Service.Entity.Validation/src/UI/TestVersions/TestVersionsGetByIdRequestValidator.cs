/*
 * Validates version get requests: the version id must exceed 0, so 0 fails and 1 passes.
 */
using ralbeRio.Service.Entity.UI.TestVersions;

namespace ralbeRio.Service.Entity.Validation.UI.TestVersions
{
	public class TestVersionsGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestVersionsGetByIdRequest>
	{
		public TestVersionsGetByIdRequestValidator()
		{
			RuleFor(x => x.VersionId).GreaterThan(0);
		}
	}
}
