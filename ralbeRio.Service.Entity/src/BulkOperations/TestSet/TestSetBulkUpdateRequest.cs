/*
 * Declares the POST bulk-update route for test sets within a project and tags the request with the
 * TestSet entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.TestSet
{
    [DataContract]
    [Api(Description = "TestSetBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testsets/bulkupdate", "POST", Summary = "Updates multiple test sets")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
