/*
 * Applies the inherited by-id rules unchanged to RequestLinkedItemGetById, so a get by id is
 * checked exactly like a delete. The constructor only forwards the code validator.
 */
using AlmeVia.Service.Entity.LinkedItems;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.LinkedItem
{
    /// <summary>
    /// Request linked item get by id validator
    /// </summary>
    public class RequestLinkedItemGetByIdValidator : RequestLinkedItemByIdBaseValidator<RequestLinkedItemGetById>
    {
        public RequestLinkedItemGetByIdValidator(IEntityCodeValidator entityCodeValidator) : base(
            entityCodeValidator)
        {
        }
    }
}
