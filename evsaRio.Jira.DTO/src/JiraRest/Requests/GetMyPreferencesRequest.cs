/*
 * Reads the current user's preference named by Key and takes the reply as a plain string.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/mypreferences", "GET")]
    public class GetMyPreferencesRequest : RequestBase, IReturn<string>
    {
        public string Key { get; set; }
    }
}
