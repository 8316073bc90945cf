/*
 * Adds paging checks to the audit base rules for listing all audits. Limit and Offset may be left
 * unset, but when given, each must be zero or more.
 */
using AlmeVia.Service.Entity.Audits;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Audit
{
    internal class RequestAuditsAllValidator : RequestAuditBaseValidator<RequestAuditsAll>
    {
        public RequestAuditsAllValidator(IEntityCodeValidator entityCodeValidator) : base(entityCodeValidator)
        {
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
        }                
    }
}
