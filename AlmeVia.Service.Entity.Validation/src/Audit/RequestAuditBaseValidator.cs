/*
 * Validates audit requests on top of the project-specific base rules: EntityId must be positive,
 * and EntityCode must be non-empty and accepted by the injected IEntityCodeValidator.
 */
using ZALNETIA.Common.Constants;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Audit
{
    public class RequestAuditBaseValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : IProjectSpecificDto, IEmbeddedDto
    {
        private readonly IEntityCodeValidator _entityCodeValidator;

        public RequestAuditBaseValidator(IEntityCodeValidator entityCodeValidator)
        {
            _entityCodeValidator = entityCodeValidator;
            
            RuleFor(x => x.EntityId).GreaterThan(0);
            // Both NotEmpty and the lookup check the code. With EntityCodeValidator the lookup
            // ignores case, so "Bugs" passes and "widgets" fails.
            RuleFor(x => x.EntityCode).NotEmpty().Must(x => ValidEntityCode(x)).WithMessage(MessagesForValidators.InvalidEntityCodeMessage, x => string.Empty);
        }

        private bool ValidEntityCode(string x)
        {
            return _entityCodeValidator.ValidEntityCode(x);
        }
    }
}
