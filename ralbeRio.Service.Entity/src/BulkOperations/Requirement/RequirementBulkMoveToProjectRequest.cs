/*
 * Declares the POST route that moves requirements to another project under the functionalspecs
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
    [Route("/ui/projects/{ProjectId}/functionalspecs/bulkmovetoproject", "POST", Summary = "Moves requirements from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementBulkMoveToProjectRequest : BulkMoveToProjectBaseRequest
    {
    }
}
