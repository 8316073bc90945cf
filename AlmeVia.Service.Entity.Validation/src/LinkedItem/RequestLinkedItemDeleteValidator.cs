/*
 * Applies the inherited by-id rules unchanged to RequestLinkedItemDelete, so EntityId and Id must
 * be positive and the entity code must be valid.
 */
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using AlmeVia.Service.Entity.LinkedItems;

namespace AlmeVia.Service.Entity.Validation.LinkedItem
{
    /// <summary>
    /// Validator for reqquest linked item delete
    /// </summary>
    public class RequestLinkedItemDeleteValidator : RequestLinkedItemByIdBaseValidator<RequestLinkedItemDelete>
    {
        public RequestLinkedItemDeleteValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
        }
    }
}
