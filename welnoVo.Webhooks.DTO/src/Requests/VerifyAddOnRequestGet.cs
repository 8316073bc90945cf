using ServiceStack.ServiceHost;
using welnoVo.Webhooks.DTO.Responses;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// Asks the add-on service whether the instance at BaseUrl is registered with this secret.
    /// </summary>
    [Route("/addon/verify", "GET")]
    public class VerifyAddOnRequestGet : IReturn<VerifyAddOnResponse>
    {
        public string BaseUrl { get; set; }
        public string Secret { get; set; }
    }
}
