/*
 * Routes POST /SynchronizeUnsynchronized to an admin-marked request that returns nothing and names
 * only a connect id.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/SynchronizeUnsynchronized", "POST")]
    public class SynchronizeUnsynchronizedRequest : IRequestDto, ISecurityAdminRequired, IReturnVoid
    {
        public string ConnectId { get; set; }
    }
}
