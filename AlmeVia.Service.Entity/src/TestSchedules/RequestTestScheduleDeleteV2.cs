using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a service call, which deletes a test schede
    /// </summary>
    [Route("/api/v2/projects/{ProjectId}/testschedules/{Id}", ApiVerb.Delete, Summary = "Deletes a test schedule", Notes = "The test schedule with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Library</i>. ")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class RequestTestScheduleDeleteV2 : RequestTestScheduleByIdBase, IReturnVoid, IIdentifiableDto, IRequestDto
    {
    }
}
