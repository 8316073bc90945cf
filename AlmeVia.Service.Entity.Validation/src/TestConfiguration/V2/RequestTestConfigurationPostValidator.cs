/*
 * Validates creating a V2 test configuration; the constructor adds nothing, so all its rules come
 * from TestConfigurationWriteValidator.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestConfigurations;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class RequestTestConfigurationPostValidator : TestConfigurationWriteValidator<RequestTestConfigurationPostV2>
    {
        public RequestTestConfigurationPostValidator()
        {

        }
    }
}
