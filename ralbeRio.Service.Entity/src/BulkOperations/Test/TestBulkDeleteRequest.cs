/*
 * Declares the POST bulk-delete route for tests within a project and tags the request with the
 * Test entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.Test
{
    [DataContract]
    [Api(Description = "TestBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/tests/bulkdelete", "POST", Summary = "Deletes multiple tests")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
