/*
 * Declares the POST route that copies requirements into another project under the functionalspecs
 * path and tags the request with the Requirement entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.Requirement
{
    [DataContract]
    [Api(Description = "RequirementBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/bulkcopytoproject", "POST", Summary = "Copies requirements from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementBulkCopyToProjectRequest : BulkCopyToProjectBaseRequest
    {
    }
}
