/*
 * Validates RequestTestById requests using only the rules inherited from the identifiable,
 * project-specific base validator, and adds none of its own.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V1
{
    using AlmeVia.AutomationService.Validation.Common.Base;
    using AlmeVia.Service.Entity.Common;
    using AlmeVia.Service.Entity.Tests.V1;
    using AlmeVia.Service.Entity.Validation.Common;

    public class RequestTestByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestById>
    {
    }
}
