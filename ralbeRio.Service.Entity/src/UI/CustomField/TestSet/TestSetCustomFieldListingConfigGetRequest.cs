using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.TestSet
{
    /// <summary>
    /// Test-set counterpart of the listing-config request. Its route uses testsets and it carries
    /// EntityCode.TestSet.
    /// </summary>
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }
}
