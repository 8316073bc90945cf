/*
 * Binds the GET listing route for a requirement's linked items under functionalspecs; all fields
 * are inherited from LinkedItemsListingBaseGetRequest.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
