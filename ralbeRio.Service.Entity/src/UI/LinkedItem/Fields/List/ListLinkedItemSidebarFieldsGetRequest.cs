/*
 * Request DTO for a GET on the list sidebarfields route. It shares LinkedItemsFieldsBaseGetRequest
 * with the fields GET and differs only by route and by the EntityCode.List attribute.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.List
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/lists/linkeditems/sidebarfields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.List )]
    public class ListLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
