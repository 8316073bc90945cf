using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Notes;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Note
{
    /// <summary>
    /// All Variant Validator for Single RequestNote Get Endpoint
    /// </summary>
    public class RequestNotesAllValidator : RequestNotesValidatorBase<RequestNotesAll>
    {
        /// <summary>
        /// All Variant Validator for Single Notes Get
        /// </summary>
        /// <param name="entityCodeValidator"></param>
        public RequestNotesAllValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            // EntityId is also checked by the base class, so a zero or negative id is reported
            // twice for this request.
            RuleFor(t => t.EntityId).GreaterThan(0);
            // Limit and Offset are optional; a missing value skips the rule, while zero passes, so
            // only negative paging values are rejected.
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
        }
    }
}
