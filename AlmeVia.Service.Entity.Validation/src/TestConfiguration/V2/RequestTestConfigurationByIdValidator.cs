/*
 * Validates requests that fetch a V2 test configuration by id, using only the rules inherited from
 * its base validator.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.TestConfigurations;

namespace AlmeVia.Service.Entity.Validation.TestConfiguration.V2
{
    public class RequestTestConfigurationByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestConfigurationByIdV2>
    {
        public RequestTestConfigurationByIdValidator()
        {
        }
    }
}
