/*
 * Shared base for the file request validators. It requires a positive EntityId and an EntityCode
 * that is non-empty and accepted by the injected IEntityCodeValidator. Each derived validator
 * calls this constructor before adding its own rules.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.File
{
    public class RequestFileBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : IProjectSpecificDto, IEmbeddedDto
    {
        private readonly IEntityCodeValidator _entityCodeValidator;

        public RequestFileBaseValidator(IEntityCodeValidator entityCodeValidator) : base()
        {
            _entityCodeValidator = entityCodeValidator;

            RuleFor(x => x.EntityId).GreaterThan(0);
            
            // The custom message for a rejected code is filled in with the EntityCode that failed,
            // so the caller sees which value was refused.
            RuleFor(x => x.EntityCode).NotEmpty().Must(x => _entityCodeValidator.ValidEntityCode(x)).WithMessage(MessagesForValidators.InvalidEntityCodeMessage, t => t.EntityCode);
        }
    }
}
