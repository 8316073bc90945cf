using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Config.TestSet
{
    /// <summary>
    /// TestSetConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/listing/config", "GET", Summary = "Returns a list of configurations", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetConfigGetRequest : ListingConfigRequestBase
    {
        
    }
}
