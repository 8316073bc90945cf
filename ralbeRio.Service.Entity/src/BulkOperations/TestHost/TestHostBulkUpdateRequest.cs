/*
 * Declares the POST bulk-update route for test hosts within a project and tags the request with
 * the TestHost entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.TestHost
{
    [DataContract]
    [Api(Description = "TestHostBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testhosts/bulkupdate", "POST", Summary = "Updates multiple test hosts")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
