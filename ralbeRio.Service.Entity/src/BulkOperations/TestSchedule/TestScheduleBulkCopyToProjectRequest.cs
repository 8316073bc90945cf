/*
 * Declares the POST route that copies test schedules into another project and tags the request
 * with the TestSchedule entity code.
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
    [Route("/ui/projects/{ProjectId}/testschedules/bulkcopytoproject", "POST", Summary = "Copies TestSchedules from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleBulkCopyToProjectRequest : BulkCopyToProjectBaseRequest
    {
    }
}
