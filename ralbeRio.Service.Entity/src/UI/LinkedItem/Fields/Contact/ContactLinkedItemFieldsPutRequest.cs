/*
 * Request DTO for a PUT on the contact linked-item fields route. All of its payload is inherited
 * from LinkedItemsFieldsBasePutRequest, and the attribute scopes it to EntityCode.Contact.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Contact
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/contacts/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Contact )]
    public class ContactLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
