/*
 * Declares the POST bulk-delete route for test hosts within a project and tags the request with
 * the TestHost entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.TestHost
{
    [DataContract]
    [Api(Description = "TestSetBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testhosts/bulkdelete", "POST", Summary = "Deletes multiple test sets")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
