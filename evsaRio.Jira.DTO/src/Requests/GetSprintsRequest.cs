namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Sprints of a board (first page).
    /// </summary>
    [Route("/rest/agile/1.0/board/{BoardId}/sprint", "GET")]
    public class GetSprintsRequest : IReturn<SprintsDTO>
    {
        public int BoardId { get; set; }
    }
}
