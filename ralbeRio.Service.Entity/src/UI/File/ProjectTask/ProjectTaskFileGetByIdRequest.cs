/*
 * Carries a GET request for the metadata of one project task attachment, returned as a
 * FileResponse rather than a file stream. ProjectId, Id and FileId all come from the path. For
 * example, GET /ui/projects/5/projecttasks/17/files/40 yields ProjectId 5, Id 17 and FileId 40.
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
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/{FileId}", "GET", Summary = "Returns information on an attachment", Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name="FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }
    }
}
