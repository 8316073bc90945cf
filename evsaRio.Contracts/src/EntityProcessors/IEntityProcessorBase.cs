/*
 * Contract for processing one entity within a project for a given event type, addressed either by
 * integer id or by Jira key.
 */
namespace evsaRio.Contracts.EntityProcessors
{
    public interface IEntityProcessorBase
    {
        void ProcessEntityById(int entityId, int projectId, string eventType);
        void ProcessEntityByJiraKey(string jiraKey, int projectId, string eventType);
    }
}
