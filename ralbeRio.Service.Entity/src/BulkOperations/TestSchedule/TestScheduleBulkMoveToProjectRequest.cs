/*
 * Declares the POST route that moves test schedules to another project and tags the request with
 * the TestSchedule entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.TestSchedule
{
    [DataContract]
    [Api(Description = "TestSchedulesBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testschedules/bulkmovetoproject", "POST", Summary = "Moves TestSchedules from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleBulkMoveToProjectRequest : BulkMoveToProjectBaseRequest
    {
    }
}
