/*
 * Declares the POST bulk-copy route for test schedules within a project and tags the request with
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
    [Route("/ui/projects/{ProjectId}/testschedules/bulkcopy", "POST", Summary = "Clones multiple TestSchedules")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleBulkCopyRequest : BulkCopyBaseRequest
    {
    }
}
