/*
 * Declares the POST bulk-update route for defects within a project and tags the request with the
 * defect entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.Defect
{
    [DataContract]
    [Api(Description = "DefectBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/bugs/bulkupdate", "POST", Summary = "Updates multiple defects")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
