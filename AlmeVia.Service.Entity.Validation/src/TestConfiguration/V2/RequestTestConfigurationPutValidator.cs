/*
 * Validates replacing a V2 test configuration, using the shared TestConfigurationWriteValidator
 * rules plus identity checks that the post validator does not add.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestConfigurations;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class RequestTestConfigurationPutValidator : TestConfigurationWriteValidator<RequestTestConfigurationPutV2>
    {
        public RequestTestConfigurationPutValidator()
        {
            // Id 0 fails and 1 passes; OwnerUserId 0 passes and -1 fails.
            RuleFor(t => t.Id).GreaterThan(0);
            RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0);
        }

    }
}
