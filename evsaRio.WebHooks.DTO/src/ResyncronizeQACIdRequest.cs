/*
 * Defines the POST /ResyncronizeQACId request; both fields are documented as body parameters, and
 * the request carries the admin marker.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/ResyncronizeQACId", "POST")]
    public class ResyncronizeQACIdRequest : IRequestDto, ISecurityAdminRequired
    {
        [ApiMember(ParameterType = "body")]
        public string ConnectId { get; set; }

        [ApiMember(ParameterType = "body")]
        public int EntityId { get; set; }

    }
}
