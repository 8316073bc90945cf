/*
 * Declares the POST bulk-update route for requirements, under the functionalspecs path segment,
 * and tags the request with the Requirement entity code.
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
    [Route("/ui/projects/{ProjectId}/functionalspecs/bulkupdate", "POST", Summary = "Updates multiple requirements")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
