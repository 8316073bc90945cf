using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    /// <summary>
    /// Get the configuration details associated with the Email Alert grid. 
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/emailalerts/listing/config", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.EmailAlert)]
    public class EmailAlertConfigGetRequest : ListingConfigRequestBase
    {
    }
}
