using System;
using ServiceStack.ServiceHost;
using welnoVo.Webhooks.DTO.Responses;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// Adds or replaces a stored connect; AddOnBaseUrl and AddOnSecret name the instance, Fields is
    /// the JSON text of the field id list.
    /// </summary>
    [Route("/addonconnect", "POST")]
    public class AddOnConnectRequestPost : IReturn<AddOnConnectResponse>
    {
        public Guid ConnectId { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Filter { get; set; }
        public string Fields { get; set; }
        public bool Active { get; set; }
        public string LinkTemplate { get; set; }
        public string AddOnBaseUrl { get; set; }
        public string AddOnSecret { get; set; }
    }
}
