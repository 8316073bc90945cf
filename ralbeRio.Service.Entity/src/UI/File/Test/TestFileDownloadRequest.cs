using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Test
{
    /// <summary>
    /// Defines a request to get an attachment, with the specified ID, of a test with the specified ID and belongs to the project with the specified ID.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/files/{FileId}/{FileName}", "GET")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// ID of the project to which the test belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ID of the test whose attachment to access
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// ID of the attachment to get
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// The (optional) name component of the attachment URL
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// Indicates whether the file should be downloaded inline (displayed in iFrame) or as an attachment (file will be sent and will download as a file)
        /// </summary>
        [DataMember(Name = "Inline", IsRequired = false)]
        [ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
        public bool Inline { get; set; }

        /// <summary>
        /// Indicates whether thumbnail should be returned. Only applicable to images.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }

        /// <summary>
        /// Indicates whether file view should be returned. Only applicable to supported formats.
        /// </summary>
        [DataMember(Name = "View")]
        [ApiMember(Name = "View", ParameterType = "query")]
        public bool View { get; set; }
    }
}
