/*
 * Validates get-all-versions requests; the empty constructor adds no rules beyond its base
 * validator.
 */
using ralbeRio.Service.Entity.UI.TestVersions;

namespace ralbeRio.Service.Entity.Validation.UI.TestVersions
{
	public class TestVersionsGetAllByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
		TestVersionsGetAllByTestIdRequest>
	{
		public TestVersionsGetAllByTestIdRequestValidator() { }
	}
}
