/*
 * Looks up a workflow by name for a project on a fixed projectconfig route. It does not derive
 * from RequestBase, so no Version applies.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/projectconfig/1/workflow", "GET")]

    public class GetProjectWorkflowRequest : IReturn<WorkflowDTO>
    {
        public string workflowName { get; set; }
        public string projectKey { get; set; }
    }
}
