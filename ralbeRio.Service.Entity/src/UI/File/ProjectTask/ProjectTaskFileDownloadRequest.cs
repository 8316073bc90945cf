/*
 * Carries a GET request that streams one project task attachment, chosen by FileId, with FileName
 * as a trailing path segment. ProjectId, Id, FileId and FileName fill from the path, and the three
 * bool flags from the query. For example, GET
 * /ui/projects/5/projecttasks/17/files/40/a.png?Thumbnail=true gives FileId 40, FileName a.png and
 * Thumbnail true.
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
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/{FileId}/{FileName}","GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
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

        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get",ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// The three query flags are independent bools, each false when left out.
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }
}
