/*
 * Request DTO for streaming one attachment of an exploratory test step, found by numeric FileId.
 * ProjectId, Id, FileId and FileName come from the path, and the three display flags come from the
 * query string. The class declares no IReturn<T>, so typed clients get no response DTO type. It
 * implements IEntityIdSpecificDto<int>, which the by-name variant does not.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestStep
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratoryteststeps/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream",
        Notes = "The project with the specified ID must exist. The exploratory test step with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestSteps)]
    public class ExploratoryTestStepFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the exploratory test step belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test step to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// ApiMember marks the trailing name segment optional; the numeric FileId before it is the
        /// required key.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// Inline, Thumbnail and View default to false when their query parameters are absent.
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query", IsRequired = false)]
        public bool Thumbnail { get; set; }

        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query", IsRequired = false)]
        public bool View { get; set; }
    }
}
