/*
 * Declares the POST bulk-copy route for defects within a project and tags the request with the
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
    [Route("/ui/projects/{ProjectId}/bugs/bulkcopy", "POST", Summary = "Clones multiple defects")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectBulkCopyRequest : BulkCopyBaseRequest
    {
    }
}
