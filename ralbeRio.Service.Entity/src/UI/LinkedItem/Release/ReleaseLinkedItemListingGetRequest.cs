/*
 * Binds the GET listing route for a release's linked items; every field is inherited from
 * LinkedItemsListingBaseGetRequest, so only the route and entity code are set here.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
