/*
 * Exposes the bulk update of project tasks at POST
 * /ui/projects/{ProjectId}/projecttasks/bulkupdate, tagged with the ProjectTask entity code. Every
 * field is inherited from BulkUpdateBaseRequest.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.BulkOperations.ProjectTask
{
    [DataContract]
    [Api(Description = "ProjectTaskBulkOperations service")]
    [ServiceStack.ServiceHost.Route("/ui/projects/{ProjectId}/projecttasks/bulkupdate", Summary = "Updates multiple ProjectTasks", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskBulkUpdateRequest : BulkUpdateBaseRequest
    {
    }
}
