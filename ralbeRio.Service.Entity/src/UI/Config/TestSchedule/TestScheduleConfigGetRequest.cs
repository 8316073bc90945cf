using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Config.TestSchedule
{
    /// <summary>
    /// TestScheduleConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/listing/config", "GET", Summary = "Returns a list of configurations", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleConfigGetRequest : ListingConfigRequestBase
    {        
    }
}
