/*
 * Validates requests that read a test's parameters, using only the rules inherited from
 * IdentifiableAndProjectSpecificDtoRequestBaseValidator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestParams.Test;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.TestParams.Test
{
    public class RequestTestParamsGetValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestParamsGet>
    {
        public RequestTestParamsGetValidator()
        {
        }
    }
}
