/*
 * Validates a RequestFileByName using just the base rules for EntityId and EntityCode, with
 * nothing added here.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    public class RequestFileByNameValidator : RequestFileBaseValidator<RequestFileByName>
    {
        public RequestFileByNameValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
        }
    }
}
