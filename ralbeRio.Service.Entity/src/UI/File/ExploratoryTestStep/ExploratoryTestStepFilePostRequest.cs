/*
 * Request DTO for adding one attachment to an exploratory test step through a POST to the files
 * path. The step and project IDs come from the route and the file details from the other
 * DataMembers. Typed clients expect a FileResponse. Apart from its path and entity code, it has
 * the same members as the exploratory test POST.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestStep
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratoryteststeps/{Id}/files", "POST", Summary = "Adds a new attachment",
        Notes = "The project with the specified ID must exist. The exploratory test step with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestSteps)]
    public class ExploratoryTestStepFilePostRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// TemporaryFileName, FileName, Title, Comments and FileType have no ApiMember, so the docs
        /// show them as no path or query parameter. They bind like any public property and stay
        /// null when omitted.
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
        /// ISequentialDto expects this flag. It is read from the query string and is false when
        /// absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
