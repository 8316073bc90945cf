namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Epics of a board (first page).
    /// </summary>
    [Route("/rest/agile/1.0/board/{BoardId}/epic", "GET")]
    public class GetEpicsRequest : IReturn<EpicsDTO>
    {
        public int BoardId { get; set; }
    }
}
