/*
 * Declares the POST route that moves defects to another project and tags the request with the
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
    [Route("/ui/projects/{ProjectId}/bugs/bulkmovetoproject", "POST", Summary = "Moves defects from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectBulkMoveToProjectRequest : BulkMoveToProjectBaseRequest
    {
    }
}
