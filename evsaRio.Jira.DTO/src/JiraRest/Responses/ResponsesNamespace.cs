namespace evsaRio.JIRA.DTO.Responses
{
    // The request files import this older spelling of the namespace; the response DTOs themselves
    // are in evsaRio.Jira.DTO.JiraRest, which encloses the requests' namespace.
    internal static class ResponsesNamespace
    {
    }
}
