/*
 * Validates a RequestFileById: on top of the base EntityId and EntityCode checks, the file Id must
 * be positive, so an Id of 0 fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    internal class RequestFileByIdValidator : RequestFileBaseValidator<RequestFileById>
    {
        public RequestFileByIdValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
