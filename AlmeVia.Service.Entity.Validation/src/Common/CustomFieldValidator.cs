/*
 * Checks that a custom field Id names one of the fields custom1 through custom90, ignoring case.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Common;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.Service.Entity.Validation.Common
{
    public class CustomFieldValidator : AbstractValidator<CustomField>
    {
        public CustomFieldValidator()            
        {
            // Word boundaries reject near misses: "Custom12" passes, while "custom91" and
            // "custom0" fail.
            RuleFor(x => x.Id).Matches(@"(?i)\bcustom([1-9]|[1-8][0-9]|90)\b").WithMessage($"{MessagesForValidators.CustomFieldMessage} '{{0}}'", x => x.Id);
        }
    }
}
