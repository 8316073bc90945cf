/*
 * Declares the POST bulk-delete route for requirements, under the functionalspecs path segment,
 * and tags the request with the Requirement entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.Requirement
{
    [DataContract]
    [Api(Description = "RequirementBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/bulkdelete", "POST", Summary = "Deletes multiple requirements")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
