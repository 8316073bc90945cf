/*
 * Requires ReportLinkedItemsRequest.EntityCode to be non-blank and convertible by
 * EntityCodeUtilities.ToEntityCode to a nonzero code, alongside the inherited base rules.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Reports.FieldValues;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.Reports.FieldValues
{
    public class ReportLinkedItemsRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportLinkedItemsRequest>
    {
        public ReportLinkedItemsRequestValidator()
        {
            RuleFor(x => x.EntityCode)
                .Must(NotNullOrWhitespace);

            // A conversion result of 0 is rejected as an unknown code. The When guard stops blank
            // input from producing a second error after the rule above.
            RuleFor(x => x.EntityCode)
                .Must(x => EntityCodeUtilities.ToEntityCode(x) != 0)
                .WithMessage(MessagesForValidators.EntityCodeMessage, x => x.EntityCode)
                .When(x => NotNullOrWhitespace(x.EntityCode));
        }
    }
}
