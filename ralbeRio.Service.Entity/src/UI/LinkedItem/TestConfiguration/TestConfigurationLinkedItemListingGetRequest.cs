/*
 * Binds the GET listing route for a test configuration's linked items; all fields come from
 * LinkedItemsListingBaseGetRequest.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
