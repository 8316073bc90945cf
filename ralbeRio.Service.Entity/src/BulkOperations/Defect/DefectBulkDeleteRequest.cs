/*
 * Declares the POST bulk-delete route for defects within a project and tags the request with the
 * defect entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.Defect
{
    [DataContract]
    [Api(Description = "DefectBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/bugs/bulkdelete", "POST", Summary = "Deletes multiple defects")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
