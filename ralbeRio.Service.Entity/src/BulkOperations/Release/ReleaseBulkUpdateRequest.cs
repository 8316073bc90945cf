/*
 * Declares the POST bulk-update route for releases within a project and tags the request with the
 * Release entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.Release
{
    [DataContract]
    [Api(Description = "ReleaseBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/releases/bulkupdate", "POST", Summary = "Updates multiple releases")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
