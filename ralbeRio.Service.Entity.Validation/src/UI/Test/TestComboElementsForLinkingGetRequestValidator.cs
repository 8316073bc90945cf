/*
 * Validates a request for test combo elements used in linking, adding one rule to the inherited
 * checks.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestComboElementsForLinkingGetRequest>
    {
        public TestComboElementsForLinkingGetRequestValidator()
        {
            // Only a negative folder id fails; 0 passes.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
