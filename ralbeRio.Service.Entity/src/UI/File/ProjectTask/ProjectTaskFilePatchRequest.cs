/*
 * Carries a PATCH request that changes selected fields of one project task attachment and returns
 * the result as a FileResponse. ProjectId, Id and FileId come from the path, IsSequentialRequest
 * from the query, and the five strings from the body. For example, PATCH
 * /ui/projects/5/projecttasks/17/files/40 with a body holding only Title sets Title and leaves the
 * other four strings null.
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
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/{FileId}", "PATCH", Summary = "Updates the specified fields of an attachment", Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// The Description attributes are metadata only, and no body string is marked required, so
        /// any subset may be sent. An omitted field and an explicit JSON null both arrive as null,
        /// so the DTO alone cannot tell them apart.
        /// </summary>
        [DataMember(Name="TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }        

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The PUT request shares this template, so only the verb selects which DTO is bound.
        /// </summary>
        [DataMember(Name="FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
