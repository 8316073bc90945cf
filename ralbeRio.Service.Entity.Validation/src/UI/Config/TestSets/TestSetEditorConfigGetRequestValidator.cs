/*
 * Validates TestSetEditorConfigGetRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; its constructor adds no further rules.
 */
using ralbeRio.Service.Entity.UI.Config.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestSets
{
    public class TestSetEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetEditorConfigGetRequest>
    {
        public TestSetEditorConfigGetRequestValidator()
        {
        }
    }
}
