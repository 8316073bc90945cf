/*
 * Reads the issue property named by propertyKey from the issue given by id or key, as
 * IssueQACInfoPropertyDTO. PutIssueQACInfoPropertyRequest writes to the same route.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
	using evsaRio.JIRA.DTO.Responses;

	using ServiceStack.ServiceHost;


    [Route("/rest/api/{Version}/issue/{issueIdOrKey}/properties/{propertyKey}", "GET")]
    public class GetIssueQACInfoPropertyRequest : RequestBase, IReturn<IssueQACInfoPropertyDTO>
    {
        public string issueIdOrKey { get; set; }

        public string propertyKey { get; set; }
    }
}
