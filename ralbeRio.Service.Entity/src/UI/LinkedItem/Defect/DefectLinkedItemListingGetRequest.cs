/*
 * Request DTO for the defect linked-items listing GET. It declares no members of its own. The
 * route's ProjectId and Id placeholders bind to properties from LinkedItemsListingBaseGetRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Defect
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    using ZALNETIA.Common.Constants;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/{Id}/linkeditems/listing", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
