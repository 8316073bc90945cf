namespace evsaRio.Jira.DTO.Contracts
{
    /// <summary>
    /// Marker of the Jira REST API requests (RequestBase implements it).
    /// </summary>
    public interface IJiraRequest
    {
    }
}
