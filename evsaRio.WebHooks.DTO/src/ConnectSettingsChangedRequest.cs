/*
 * Routes both POST and DELETE on /ConnectSettingsChanged to one request that returns nothing and
 * carries only a connect id.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/ConnectSettingsChanged", "POST,DELETE")]
    public class ConnectSettingsChangedRequest : IRequestDto, IReturnVoid
    {
        public string ConnectId { get; set; }
    }
}
