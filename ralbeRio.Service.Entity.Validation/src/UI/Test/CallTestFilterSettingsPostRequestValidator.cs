/*
 * Validates a call-test filter settings post request by requiring the filter, folder and test ids
 * to be zero or greater, alongside any inherited rules.
 */
using ralbeRio.Service.Entity.UI.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class CallTestFilterSettingsPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<CallTestFilterSettingsPostRequest>
    {
        public CallTestFilterSettingsPostRequestValidator()
        {
            // Zero passes on all three ids; any negative value, such as -1, fails.
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.TestId).GreaterThanOrEqualTo(0);
        }
    }
}
