/*
 * Exposes the bulk move of project tasks at POST
 * /ui/projects/{ProjectId}/projecttasks/bulkmovetoproject. ProjectId comes from the path, and the
 * ids, rules and TargetProjectId come from the request. It declares no members of its own.
 */
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.ProjectTask
{
    [DataContract]
    [Api(Description = "ProjectTaskBulkOperations service")]
    [ServiceStack.ServiceHost.Route("/ui/projects/{ProjectId}/projecttasks/bulkmovetoproject", Summary = "Moves ProjectTasks from one project to another", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskBulkMoveToProjectRequest : BulkMoveToProjectBaseRequest
    {
    }
}
