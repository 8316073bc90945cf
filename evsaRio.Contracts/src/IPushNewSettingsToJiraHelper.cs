/*
 * Pushes a connect's settings to Jira, or removes them from Jira.
 */
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts
{
    public interface IPushNewSettingsToJiraHelper
    {
        void PushNewSettingsToJira(Connect connect);
        void RemoveSettingsFromJira(Connect connect);
    }
}
