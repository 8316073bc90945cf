/*
 * Validates agent-based automation delete requests with the inherited TestId and Agent rules only.
 */
using AlmeVia.Service.Entity.Automations;

namespace AlmeVia.Service.Entity.Validation.Automation
{
    public class RequestAutomationByAgentDeleteValidator : RequestAutomationsValidatorBase<RequestAutomationByAgentDelete>
    {

    }
}
