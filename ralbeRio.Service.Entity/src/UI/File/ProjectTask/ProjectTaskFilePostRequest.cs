/*
 * Carries a POST request that adds one attachment to a project task and returns it as a
 * FileResponse. ProjectId and Id come from the path, IsSequentialRequest from the query, and the
 * five strings from the body. There is no FileId, because the route ends at files. For example,
 * POST /ui/projects/5/projecttasks/17/files binds ProjectId 5 and Id 17.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.ProjectTask
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files", "POST", Summary = "Adds a new attachment", Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. The authenticating user must have the Add privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// None of the body strings is marked required, and any left out stays null.
        /// </summary>
        [DataMember(Name="TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
