/*
 * Declares the POST bulk-copy route for project tasks within a project and tags the request with
 * the ProjectTask entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.BulkOperations.ProjectTask
{
    [DataContract]
    [Api(Description = "ProjectTaskBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/ProjectTasks/bulkcopy", "POST", Summary = "Clones multiple ProjectTasks")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskBulkCopyRequest : BulkCopyBaseRequest
    {
    }
}
