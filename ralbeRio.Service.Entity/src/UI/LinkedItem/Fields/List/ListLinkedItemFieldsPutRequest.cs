/*
 * Request DTO for a PUT on the list linked-item fields route. Its payload comes entirely from
 * LinkedItemsFieldsBasePutRequest, and the attribute scopes it to EntityCode.List.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.List
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/lists/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.List )]
    public class ListLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
