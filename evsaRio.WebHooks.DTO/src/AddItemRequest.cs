/*
 * Carries the POST /AddItem request for ServiceStack; it carries the ISecurityAdminRequired
 * marker, and DropOldLink is a plain flag with no default set here.
 */
using evsaRio.WebHooks.DTO.Interfaces;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/AddItem", "POST")]
    public class AddItemRequest : IRequestDto, ISecurityAdminRequired
    {
        public string ConnectId { get; set; }
        public string StateSource { get; set; }
        public string Key { get; set; }         
        public bool DropOldLink { get; set; }
    }
}
