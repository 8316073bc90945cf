namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One issue type by id.
    /// </summary>
    [Route("/rest/connector/1.0/issuetype/{Id}", "GET")]
    public class GetIssueTypeRequest : IReturn<IssueTypeDTO>
    {
        public int Id { get; set; }
    }
}
