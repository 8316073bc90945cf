/*
 * Validates automation put requests. Besides the inherited TestId and Agent rules, Title is
 * required: null, empty or whitespace fails.
 */
using AlmeVia.Service.Entity.Automations;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    public class RequestAutomationPutValidator : RequestAutomationsValidatorBase<RequestAutomationPut>
    {
        public RequestAutomationPutValidator()
        {
            RuleFor(x => x.Title).NotNull().NotEmpty();            
        }    
    }
}
