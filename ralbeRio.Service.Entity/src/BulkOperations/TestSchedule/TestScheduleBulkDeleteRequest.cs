/*
 * Declares the POST bulk-delete route for test schedules within a project and tags the request
 * with the TestSchedule entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.TestSchedule
{
    [DataContract]
    [Api(Description = "TestSchedulesBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testschedules/bulkdelete", "POST", Summary = "Deletes multiple TestSchedules")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
