/*
 * Defines the POST /ResynchronizeSynchronized request, which carries the admin marker, returns
 * nothing and is keyed by a connect id and a state source string.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/ResynchronizeSynchronized", "POST")]
    public class ResynchronizeSynchronizedRequest : IRequestDto, ISecurityAdminRequired, IReturnVoid
    {
        public string ConnectId { get; set; }
        public string StateSource { get; set; }
    }
}
