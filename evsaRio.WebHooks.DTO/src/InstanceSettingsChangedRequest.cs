/*
 * Routes POST /InstanceSettingsChanged to a request that returns nothing and carries only an
 * instance id.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/InstanceSettingsChanged", "POST")]
    public class InstanceSettingsChangedRequest : IRequestDto, IReturnVoid
    {
        public string InstanceId { get; set; }
    }
}
