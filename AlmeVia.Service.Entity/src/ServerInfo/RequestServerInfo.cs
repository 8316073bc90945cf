/*
 * Request DTO with no fields for the server information GET route; its reply is a
 * ResponseServerInfo.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.ServerInfo
{
    [Route("/api/v1/serverinfo", "GET", Summary = "Returns information on the server")]
    public class RequestServerInfo : IRequestDto, IReturn<ResponseServerInfo>
    {
    }
}
