/*
 * Sets the entity id and entity code rules shared by the notes request validators. Each subclass
 * adds its own id, paging or description rules.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// Base Validator for RequestNotes
    /// </summary>
    public class RequestNotesValidatorBase<T>
        : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IProjectSpecificDto, IEmbeddedDto
    {
        private readonly IEntityCodeValidator _entityCodeValidator;

        /// <summary>
        /// Base notes validator constructor
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesValidatorBase(IEntityCodeValidator entityCodeValidator)
        {
            _entityCodeValidator = entityCodeValidator;

            RuleFor(x => x.EntityId).GreaterThan(0);
            // Both checks share one unguarded chain, so under the default cascade an empty code
            // fails NotEmpty and still reaches ValidEntityCode. The custom message covers only the
            // Must check.
            RuleFor(x => x.EntityCode).NotEmpty()
                .Must(x => _entityCodeValidator.ValidEntityCode(x))
                .WithMessage(MessagesForValidators.InvalidEntityCodeMessage, x => x.EntityCode);
        }
    }
}
