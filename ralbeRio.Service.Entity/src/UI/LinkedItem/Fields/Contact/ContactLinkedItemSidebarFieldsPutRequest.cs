/*
 * Request DTO for a PUT on the contact sidebarfields route. Its payload is inherited from
 * LinkedItemsFieldsBasePutRequest, the same base the fields PUT uses. The attribute scopes it to
 * EntityCode.Contact.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Contact
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/contacts/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Contact )]
    public class ContactLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
