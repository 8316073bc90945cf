using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a service call, which returns a  test schedule by its id
    /// </summary>
    [Route("/api/v2/projects/{ProjectId}/testschedules/{Id}", ApiVerb.Get, Summary = "Returns a test schedule by its ID", Notes = "The test schedule with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class RequestTestScheduleByIdV2 : RequestTestScheduleByIdBase, IReturn<ResponseTestScheduleSingle>, IIdentifiableDto, IRequestDto
    {
    }
}
