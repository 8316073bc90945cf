/*
 * Requires ReportFieldsRequest.EntityCode to be non-blank and convertible by
 * EntityCodeUtilities.ToEntityCode to a nonzero code, alongside the inherited base rules.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Reports.FieldValues;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.Reports.FieldValues
{
    public class ReportFieldsRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportFieldsRequest>
    {
        public ReportFieldsRequestValidator()
        {
            RuleFor(x => x.EntityCode)
                .Must(NotNullOrWhitespace);

            // A conversion result of 0 counts as an unknown code. Blank input is skipped here
            // because the rule above already rejects it.
            RuleFor(x => x.EntityCode)
                .Must(x => EntityCodeUtilities.ToEntityCode(x) != 0)
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.EntityCode)
                .When(x => NotNullOrWhitespace(x.EntityCode));
        }
    }
}
