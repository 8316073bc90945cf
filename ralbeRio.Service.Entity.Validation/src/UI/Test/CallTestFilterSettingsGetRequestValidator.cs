/*
 * Registers no rules of its own, so call-test filter settings get requests receive only the
 * inherited validator's checks.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class CallTestFilterSettingsGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<CallTestFilterSettingsGetRequest>
    {
        public CallTestFilterSettingsGetRequestValidator()
        {
        }
    }
}
