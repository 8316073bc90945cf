/*
 * Lists the transitions available on an issue as TransitionsDTO. PostTransitionRequest uses the
 * same route to apply one.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/transitions", "GET")]
    public class GetTransitionsRequest : RequestBase, IReturn<TransitionsDTO>
    {
        public string issueKey { get; set;  }
    }
}
