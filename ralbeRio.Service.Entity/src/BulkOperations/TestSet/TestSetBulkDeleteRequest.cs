/*
 * Declares the POST bulk-delete route for test sets within a project and tags the request with the
 * TestSet entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.TestSet
{
    [DataContract]
    [Api(Description = "TestSetBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/testsets/bulkdelete", "POST", Summary = "Deletes multiple test sets")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
