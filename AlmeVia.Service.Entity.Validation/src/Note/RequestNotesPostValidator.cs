using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using AlmeVia.Service.Entity.Notes;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// Validator for Insert RequestNote Post Endpoint
    /// </summary>
    public class RequestNotesPostValidator : RequestNotesValidatorBase<RequestNotesPost>
    {
        /// <summary>
        /// The limit is 1,048,576 characters, that is 1024 * 1024.
        /// </summary>
        private const int VarcharmaxLength = 1048576;

        /// <summary>
        /// None Variant Validator for Single Notes Post
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesPostValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // Must rejects null, empty and whitespace-only text; Length then caps the size.
            // Whitespace-only text passes Length but fails Must.
            RuleFor(x => x.Description).Must(BaseValidator<RequestNotesPost>.NotNullOrWhitespace)
                .Length(1, VarcharmaxLength);
            // OriginalId may be zero, so only negative values fail.
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
        }
    }
}
