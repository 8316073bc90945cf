using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using AlmeVia.Service.Entity.Notes;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// Id Variant Validator for Single RequestNotesDelete Endpoint
    /// </summary>
    public class RequestNotesDeleteValidator : RequestNotesValidatorBase<RequestNotesDelete>
    {
        /// <summary>
        /// None Variant Validator for Single Notes Delete
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesDeleteValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // Deleting needs a positive note Id. EntityId is also checked in the base class, so a
            // bad value yields two messages.
            RuleFor(x => x.Id).GreaterThan(0);
            RuleFor(x => x.EntityId).GreaterThan(0);
        }
    }
}
