namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Agile boards (first page).
    /// </summary>
    [Route("/rest/agile/1.0/board", "GET")]
    public class GetBoardsRequest : IReturn<BoardsDTO>
    {
    }
}
