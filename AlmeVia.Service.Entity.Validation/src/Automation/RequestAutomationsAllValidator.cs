using AlmeVia.Service.Entity.Automations;
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    /// <summary>
    /// Derives straight from BaseValidator, so no Agent rule applies here. ProjectId and TestId
    /// must be positive, and Limit and Offset, when set, must be zero or more.
    /// </summary>
    public class RequestAutomationsAllValidator : BaseValidator<RequestAutomationsAll>, IDtoValidator
    {
        public RequestAutomationsAllValidator()
        {
            RuleFor(x => x.ProjectId).GreaterThan(0);
            RuleFor(x => x.TestId).GreaterThan(0);

            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }                
    }
}
