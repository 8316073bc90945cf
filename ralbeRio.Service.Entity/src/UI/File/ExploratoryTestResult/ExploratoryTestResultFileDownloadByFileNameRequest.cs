/*
 * Request DTO for streaming an attachment of an exploratory test result that is chosen by name
 * rather than by numeric file ID. ServiceStack binds ProjectId, Id and FileName from the path and
 * the display flags from the query string. No IReturn<T> is declared, so typed clients get no
 * response DTO type from it.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestResult
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResults)]
    public class ExploratoryTestResultFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the exploratory test step belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test step to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// In this route the name is the only value that picks the attachment, so its exact text
        /// matters. A slash in it must be URL-encoded to stay one path segment.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Each of the three flags defaults to false when its query parameter is missing.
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
