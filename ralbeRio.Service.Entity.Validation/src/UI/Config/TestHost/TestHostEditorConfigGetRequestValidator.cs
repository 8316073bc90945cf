/*
 * Validates TestHostEditorConfigGetRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; its constructor adds no further rules.
 */
using ralbeRio.Service.Entity.UI.Config.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestHost
{
    public class TestHostEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostEditorConfigGetRequest>
    {
        public TestHostEditorConfigGetRequestValidator()
        {
        }
    }
}
