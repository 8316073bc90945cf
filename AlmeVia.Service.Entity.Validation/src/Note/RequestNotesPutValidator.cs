using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Notes;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// PUT Variant Validator for Single RequestNote Get Endpoint
    /// </summary>
    public class RequestNotesPutValidator : RequestNotesValidatorBase<RequestNotesPut>
    {
        /// <summary>
        /// The same 1,048,576-character cap as the post validator; change both together.
        /// </summary>
        private const int VarcharmaxLength = 1048576;

        /// <summary>
        /// Put Variant Validator for Single Notes Put
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesPutValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // Unlike post, put needs a positive Id. Description must hold non-whitespace text
            // within the cap, and OriginalId may be zero.
            RuleFor(x => x.Id).GreaterThan(0);
            RuleFor(x => x.Description).Must(BaseValidator<RequestNotesPut>.NotNullOrWhitespace).Length(1, VarcharmaxLength);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
        }
    }
}
