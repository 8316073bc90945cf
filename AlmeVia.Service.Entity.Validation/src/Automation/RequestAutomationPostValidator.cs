/*
 * Validates automation post requests. Besides the inherited TestId and Agent rules, Title is
 * required: null, empty or whitespace fails.
 */
using AlmeVia.Service.Entity.Automations;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    public class RequestAutomationPostValidator : RequestAutomationsValidatorBase<RequestAutomationPost>
    {
        public RequestAutomationPostValidator()
        {
            RuleFor(x => x.Title).NotNull().NotEmpty();            
        }
    }
}
