/*
 * Declares the POST bulk-update route for tests within a project and tags the request with the
 * Test entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.Test
{
    [DataContract]
    [Api(Description = "TestBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/tests/bulkupdate", "POST", Summary = "Updates multiple tests")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
