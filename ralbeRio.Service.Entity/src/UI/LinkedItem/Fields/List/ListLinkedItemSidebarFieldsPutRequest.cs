/*
 * Request DTO for a PUT on the list sidebarfields route. It shares LinkedItemsFieldsBasePutRequest
 * with the fields PUT and differs only by route and by the EntityCode.List attribute.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.List
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/lists/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.List )]
    public class ListLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
