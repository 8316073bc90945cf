/*
 * Request DTO for a GET on the releases sidebarfields route. It shares
 * LinkedItemsFieldsBaseGetRequest with the fields GET and is told apart only by route and by the
 * EntityCode.Release attribute.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Release
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/releases/linkeditems/sidebarfields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Release )]
    public class ReleaseLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
