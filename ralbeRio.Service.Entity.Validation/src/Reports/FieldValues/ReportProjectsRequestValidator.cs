/*
 * Checks the entity code of a report projects request: it must pass NotNullOrWhitespace and, only
 * then, convert to a nonzero value through EntityCodeUtilities.ToEntityCode.
 */
using ralbeRio.Service.Entity.Reports.FieldValues;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Reports.FieldValues
{
    public class ReportProjectsRequestValidator : BaseValidator<ReportProjectsRequest>, IDtoValidator
    {
        public ReportProjectsRequestValidator()
        {
            RuleFor(x => x.EntityCode).Must(NotNullOrWhitespace);
            // The When guard keeps a blank code from failing twice, once here and once in the rule
            // above.
            RuleFor(x => x.EntityCode).Must(x => EntityCodeUtilities.ToEntityCode(x) != 0)
                .When(x => NotNullOrWhitespace(x.EntityCode))
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.EntityCode);
        }
    }
}
