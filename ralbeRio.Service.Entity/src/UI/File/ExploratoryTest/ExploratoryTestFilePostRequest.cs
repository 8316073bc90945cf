/*
 * Request DTO for adding one attachment to an exploratory test through a POST to the files
 * collection path. The project and test IDs come from the route and the attachment details from
 * the other DataMembers. IReturn<FileResponse> declares a FileResponse as the typed result.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTest
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files", "POST", Summary = "Adds a new attachment", Notes = "The project with the specified ID must exist. The exploratory test with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTests)]
    public class ExploratoryTestFilePostRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// TemporaryFileName, FileName, Title, Comments and FileType carry no ApiMember, so the
        /// docs list no path or query parameter for them. They still bind like any public property,
        /// and each stays null when omitted.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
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

        /// <summary>
        /// ISequentialDto expects this flag. It is bound from the query string and is false when
        /// absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
