/*
 * Request DTO for a GET on the list linked-item fields route. It declares nothing itself,
 * inheriting from LinkedItemsFieldsBaseGetRequest, and the attribute scopes it to EntityCode.List.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.List
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/lists/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.List )]
    public class ListLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
