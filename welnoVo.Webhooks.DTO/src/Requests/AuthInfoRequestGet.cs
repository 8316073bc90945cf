using ServiceStack.ServiceHost;
using welnoVo.Webhooks.DTO.Responses;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// Asks the add-on service for the instance's credentials (returned encrypted).
    /// </summary>
    [Route("/addon/authinfo", "GET")]
    public class AuthInfoRequestGet : IReturn<AuthInfoResponse>
    {
        public string BaseUrl { get; set; }
        public string Secret { get; set; }
    }
}
