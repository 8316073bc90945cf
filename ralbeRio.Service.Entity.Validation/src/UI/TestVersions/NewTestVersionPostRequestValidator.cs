/*
 * Validates new-version post requests; the empty constructor adds no rules to its base validator.
 */
using ralbeRio.Service.Entity.UI.TestVersions;

namespace ralbeRio.Service.Entity.Validation.UI.TestVersions
{
	public class NewTestVersionPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<NewTestVersionPostRequest>
	{
		public NewTestVersionPostRequestValidator() { }
	}
}
