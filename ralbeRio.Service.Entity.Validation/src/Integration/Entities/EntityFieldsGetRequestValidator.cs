/*
 * Requires EntityFieldsGetRequest.Entity to be non-blank and, when it is, to be accepted by the
 * injected entity code validator, alongside the inherited base rules.
 */
using ralbeRio.Service.Entity.Integration.Entities;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.Integration.Entities
{
    public class EntityFieldsGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<EntityFieldsGetRequest>
    {
        public IEntityCodeValidator entityCodeValidator { get; set; }

        public EntityFieldsGetRequestValidator()
        {
            // A blank Entity fails here with the default message. The next rule's When condition
            // skips that case, so only this error is reported.
            RuleFor(t => t.Entity)
                .Must(NotNullOrWhitespace);

            RuleFor(t => t.Entity)
                .Must(x => entityCodeValidator.ValidEntityCode(x))
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.Entity)
                .When(t => NotNullOrWhitespace(t.Entity));
        }
    }
}
