/*
 * Adds put-specific checks to the shared defect write rules: Id must be positive and OwnerUserId
 * zero or more.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Defects;
using AlmeVia.Service.Entity.Validation.Defect;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class RequestDefectPutValidator : DefectWriteValidator<RequestDefectPut>
    {
        public RequestDefectPutValidator()
        {
            RuleFor(t => t.Id).GreaterThan(0);
            RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0);
        }
    }
}
