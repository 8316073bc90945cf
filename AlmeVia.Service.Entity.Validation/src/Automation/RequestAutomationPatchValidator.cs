/*
 * Validates automation patch requests with the inherited TestId and Agent rules, plus Title. Title
 * is checked only when TitleHasValue is set, and then it must pass NotNullOrWhitespace.
 */
using AlmeVia.Service.Entity.Automations;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    public class RequestAutomationPatchValidator : RequestAutomationsValidatorBase<RequestAutomationPatch>
    {
        public RequestAutomationPatchValidator()
        {
            RuleFor(x => x.Title).Must(NotNullOrWhitespace).When(x => x.TitleHasValue);            
        }                         
    }
}
