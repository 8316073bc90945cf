/*
 * Defines the POST /UpdateItem request, shaped like AddItem's but without the DropOldLink flag; it
 * carries the admin marker.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/UpdateItem", "POST")]
    public class UpdateItemRequest : IRequestDto, ISecurityAdminRequired
    {
        public string ConnectId { get; set; }
        public string StateSource { get; set; }
        public string Key { get; set; } 
    }
}
