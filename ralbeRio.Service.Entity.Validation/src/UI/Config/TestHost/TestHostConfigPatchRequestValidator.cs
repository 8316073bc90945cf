/*
 * Validates TestHostConfigPatchRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; the empty constructor adds no rules of its own.
 */
using ralbeRio.Service.Entity.UI.Config.TestHost;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestHost
{
    public class TestHostConfigPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostConfigPatchRequest>
    {
        public TestHostConfigPatchRequestValidator()
        {
        }
    }
}
