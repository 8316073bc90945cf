using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using AlmeVia.Service.Entity.Notes;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// Id Variant Validator for Single RequestNote Get Endpoint
    /// </summary>
    public class RequestNotesByIdValidator : RequestNotesValidatorBase<RequestNotesById>
    {
        /// <summary>
        /// None Variant Validator for Single Notes Get
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesByIdValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // Id must be positive. EntityId repeats the base rule, so an invalid EntityId gives
            // two errors.
            RuleFor(x => x.Id).GreaterThan(0);
            RuleFor(x => x.EntityId).GreaterThan(0);
        }
    }
}
