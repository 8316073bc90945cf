/*
 * Route-bound request that deletes one stored connect by its ConnectId and returns no body.
 */
using System;
using ServiceStack.ServiceHost;

namespace welnoVo.Webhooks.DTO.Requests
{
    /// <summary>
    /// Removes a stored connect.
    /// </summary>
    [Route("/addonconnect/{ConnectId}", "DELETE")]
    public class AddOnConnectRequestDeleteByConnectId : IReturnVoid
    {
        public Guid ConnectId { get; set; }
    }
}
