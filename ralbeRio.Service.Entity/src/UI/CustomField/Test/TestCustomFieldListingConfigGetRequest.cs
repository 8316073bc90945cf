/*
 * Exposes the base listing-config request on the tests path with EntityCode.Test and adds nothing
 * else, so the reply stays ListingConfigResponse.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }
}
