/*
 * One entry point that receives an entity code together with both an integer id and a Jira key.
 */
namespace evsaRio.Contracts.EntityProcessors
{
    public interface IProcessorSelector
    {
        void ProcessEntity(string entityCode, int id, string jiraKey, string eventType, int projectId);
    }
}
