/*
 * Fetches the calling user's own details as an untyped object; it needs no parameters beyond the
 * inherited Version.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/myself", "GET")]
    public class GetMySelfRequest : RequestBase, IReturn<object>
    {
    }
}
