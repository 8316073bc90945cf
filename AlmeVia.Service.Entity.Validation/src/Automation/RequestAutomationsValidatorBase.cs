using ZALNETIA.Common.Constants;
using AlmeVia.Service.Entity.Automations;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    /// <summary>
    /// Shared base for automation requests: project rules from the parent, plus test id and agent.
    /// </summary>
    public class RequestAutomationsValidatorBase<T> : ProjectSpecificDtoRequestBaseValidator<T> where T: RequestAutomationByAgentBase, IProjectSpecificDto
    {
        public RequestAutomationsValidatorBase()
        {    
            RuleFor(x => x.TestId).GreaterThan(0);            
            // NotEmpty runs first, so an empty agent fails before the known-agent lookup.
            // Validation runs before the services map a short form (e.g. "JUnit") with ShortToNormal, so the short form is accepted here too.
            RuleFor(x => x.Agent).NotEmpty().Must(agent => TestAgents.IsValidAgent(TestAgents.ShortToNormal(agent))).WithMessage("Unknown agent.");
        }       
    }
}
