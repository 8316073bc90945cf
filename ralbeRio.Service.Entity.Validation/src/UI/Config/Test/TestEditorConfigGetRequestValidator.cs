/*
 * Validates TestEditorConfigGetRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; the constructor adds no rules.
 */
using ralbeRio.Service.Entity.UI.Config.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Test
{
    public class TestEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestEditorConfigGetRequest>
    {
        public TestEditorConfigGetRequestValidator()
        {
        }
    }
}
