/*
 * Carries a GET request for the attachments of one project task, returned as a
 * ResponseFilesCollection. Only ProjectId and Id are read, both from the path, so GET
 * /ui/projects/5/projecttasks/17/files yields ProjectId 5 and Id 17.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.ProjectTask
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files", "GET", Summary = "Returns a list of attachments of the projecttask", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFileGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the projecttask belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the projecttask to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
