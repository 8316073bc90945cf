/*
 * Asks for the issue types of the project whose key fills the route placeholder, returning a list
 * of IssueTypeDTO.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Issue types of a project.
    /// </summary>
    [Route("/rest/connector/1.0/project/{ProjectKey}/issuetypes", "GET")]
    public class GetIssueTypesRequest : IReturn<List<IssueTypeDTO>>
    {
        public string ProjectKey { get; set; }
    }
}
