/*
 * Validates test host linking combo requests only with the inherited project-specific rules, since
 * the constructor adds none.
 */
using ralbeRio.Service.Entity.UI.TestHost;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostComboElementsForLinkingGetRequest>
    {
        public TestHostComboElementsForLinkingGetRequestValidator()
        {
        }
    }
}
