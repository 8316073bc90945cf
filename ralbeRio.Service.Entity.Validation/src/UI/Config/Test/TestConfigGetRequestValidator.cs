/*
 * Validates TestConfigGetRequest solely through the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; no rules are added here.
 */
using ralbeRio.Service.Entity.UI.Config.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Config.Test
{
    public class TestConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigGetRequest>
    {
        public TestConfigGetRequestValidator()
        {
        }
    }
}
