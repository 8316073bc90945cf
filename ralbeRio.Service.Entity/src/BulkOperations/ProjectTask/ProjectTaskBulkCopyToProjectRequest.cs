/*
 * Declares the POST route that copies project tasks into another project and tags the request with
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
    [Route("/ui/projects/{ProjectId}/projecttasks/bulkcopytoproject", "POST", Summary = "Copies ProjectTasks from one project to another")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskBulkCopyToProjectRequest : BulkCopyToProjectBaseRequest
    {
    }
}
