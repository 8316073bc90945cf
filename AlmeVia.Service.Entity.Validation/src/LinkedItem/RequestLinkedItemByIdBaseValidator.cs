/*
 * Extends the linked-item base rules for requests that also carry an Id, which must be greater
 * than zero.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.LinkedItem
{
    /// <summary>
    /// Validator for request linked item delete
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RequestLinkedItemByIdBaseValidator<T> : RequestLinkedItemBaseValidator<T>
        where T : IProjectSpecificDto, IEmbeddedDto, IIdentifiableDto

    {
        public RequestLinkedItemByIdBaseValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // The base constructor registers its rules first, so an Id of 0 adds one more error
            // after any base errors.
            RuleFor(x => x.Id).GreaterThan(0);
        }
    }
}
