/*
 * Validates requests that read a test set's parameters, using only the rules inherited from
 * IdentifiableAndProjectSpecificDtoRequestBaseValidator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestParams.TestSet;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.TestParams.TestSet
{
    public class RequestTestSetParamsGetValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetParamsGet>
    {
        public RequestTestSetParamsGetValidator()
        {
        }
    }
}
