/*
 * Request DTO for a PUT on the releases sidebarfields route. It shares
 * LinkedItemsFieldsBasePutRequest with the fields PUT and is told apart only by route and by the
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
    [Route( "/ui/projects/{ProjectId}/releases/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Release )]
    public class ReleaseLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
