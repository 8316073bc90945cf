/*
 * Declares the POST bulk-copy route for requirements, under the functionalspecs path segment, and
 * tags the request with the Requirement entity code.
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
    [Route("/ui/projects/{ProjectId}/functionalspecs/bulkcopy", "POST", Summary = "Clones multiple requirements")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementBulkCopyRequest : BulkCopyBaseRequest
    {
    }
}
