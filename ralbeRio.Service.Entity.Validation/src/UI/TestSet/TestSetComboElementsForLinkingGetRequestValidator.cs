/*
 * Rejects a combo-elements-for-linking request whose FolderId is negative, in addition to the
 * checks of the project-specific base validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.TestSet
{
	public class TestSetComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetComboElementsForLinkingGetRequest>
	{
		public TestSetComboElementsForLinkingGetRequestValidator()
		{
			RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
		}
	}
}
