using ServiceStack.ServiceHost;
using welnoVo.Webhooks.DTO.Responses;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// Asks the add-on service for its version; takes no input (also serves as a reachability probe).
    /// </summary>
    [Route("/version", "GET")]
    public class VersionRequestGet : IReturn<VersionResponse>
    {
    }
}
