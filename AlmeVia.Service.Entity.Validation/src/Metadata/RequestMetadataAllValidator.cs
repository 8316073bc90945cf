/*
 * Checks a request for all metadata of an entity. The optional paging values must not be negative,
 * and the entity code gets a blank check with its own message, then a validator lookup and a
 * length check.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Metadata;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Metadata
{
    /// <summary>
    /// All variant validator for RequestMetadata
    /// </summary>
    public class RequestMetadataAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestMetadataAll>
    {
        /// <summary>
        /// Validator for all is a special one. The entity code is mandatory, but the variant and Id
        /// might be empty.
        /// </summary>
        private readonly IEntityCodeValidator _entityCodeValidator;

        public RequestMetadataAllValidator(IEntityCodeValidator entityCodeValidator)
        {
            _entityCodeValidator = entityCodeValidator;
            
            // A null Limit or Offset skips the rule, so a request without paging passes. A value
            // of -1 fails and 0 passes.
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
            RuleFor(t => t.EntityCode)
                .Must(BaseValidator<RequestMetadataAll>.NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.EntityCodeFieldMessageForRequestMetadata);
            // Only non-blank codes reach the injected validator, so a blank code yields just the
            // message from the rule above.
            RuleFor(t => t.EntityCode).Must(x => _entityCodeValidator.ValidEntityCode(x)).When(t =>
                    BaseValidator<RequestMetadataAll>.NotNullOrWhitespace(t.EntityCode))
                .WithMessage(MessagesForValidators.InvalidEntityCodeMessage, x => x.EntityCode);
            // A 107-character code fails here, and if ValidEntityCode also rejects it, both errors
            // are reported.
            RuleFor(t => t.EntityCode).Length(1, 106).When(x => BaseValidator<RequestMetadataAll>.NotNullOrWhitespace(x.EntityCode));
        }
    }
}
