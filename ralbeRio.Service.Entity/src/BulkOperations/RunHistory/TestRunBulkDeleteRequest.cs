/*
 * Declares the POST bulk-delete route for test runs within a project and tags the request with the
 * TestRun entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.RunHistory
{
    [DataContract]
    [Api(Description = "TestSetBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testruns/bulkdelete", "POST", Summary = "Deletes multiple test sets")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
