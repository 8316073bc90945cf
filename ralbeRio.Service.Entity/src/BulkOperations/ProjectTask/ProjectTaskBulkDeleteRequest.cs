/*
 * Declares the POST bulk-delete route for project tasks within a project and tags the request with
 * the ProjectTask entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.ProjectTask
{
    [DataContract]
    [Api(Description = "ProjectTaskBulkOperations service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/bulkdelete", "POST", Summary = "Deletes multiple ProjectTasks")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskBulkDeleteRequest : BulkDeleteBaseRequest
    {
    }
}
