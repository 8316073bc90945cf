using System;
using ServiceStack.ServiceHost;
using welnoVo.Webhooks.DTO.Responses;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// One stored connect by its id.
    /// </summary>
    [Route("/addonconnect/{ConnectId}", "GET")]
    public class AddOnConnectRequestGet : IReturn<AddOnConnectResponse>
    {
        public Guid ConnectId { get; set; }
    }
}
