/*
 * Request DTO for a GET on the contact sidebarfields route. It reuses
 * LinkedItemsFieldsBaseGetRequest unchanged, so only the route and the EntityCode.Contact
 * attribute tell it apart from the fields GET.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Contact
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/contacts/linkeditems/sidebarfields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Contact )]
    public class ContactLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
