/*
 * Applies only the inherited EntityId and EntityCode rules to a RequestFileByNameDelete and adds
 * no rule of its own.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Files;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    public class RequestFileByNameDeleteValidator : RequestFileBaseValidator<RequestFileByNameDelete>
    {
        public RequestFileByNameDeleteValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
        }
    }
}
