using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestRunResult
{
    /// <summary>
    /// Returns File content view or icon
    /// </summary>
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/testrunresults/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream")]
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestRunResult)]
    public class TestRunResultFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The Id of the project the test run result belongs to
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "The Id of the project the test run result belongs to",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of the test run result to be retrieved
        /// </summary>
        [ApiMember(
            Name = "Id",
            Description = "The ID of the test run result to get",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The Id of the attachment
        /// </summary>
        [ApiMember(
            Name = "FileId",
            Description = "The ID of the attachment to get",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "FileId", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// The name of the attachment
        /// </summary>
        [ApiMember(
            Name = "FileName",
            Description = "The Name of the attachment to get",
            IsRequired = false,
            ParameterType = "path")]
        [DataMember(Name = "FileName", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// flag to send file as a stream(if it is true) or as an attachment(if it is false)
        /// </summary>
        [ApiMember(
            Name = "Inline",
            ParameterType = "query",
            IsRequired = false)]
        [DataMember(Name = "Inline", IsRequired = false)]
        public bool Inline { get; set; }

        /// <summary>
        /// flag that requests thumbnail version of the attachment (if applicable, otherwise including this flag has no effect)
        /// </summary>
        [ApiMember(
            Name = "Thumbnail",
            ParameterType = "query")]
        [DataMember(Name = "Thumbnail")]
        public bool Thumbnail { get; set; }

        /// <summary>
        /// flag that requests optimized for viewing version of the attachment (if applicable, otherwise including this flag has no effect)
        /// </summary>
        [ApiMember(
            Name = "View",
            ParameterType = "query")]
        [DataMember(Name = "View")]
        public bool View { get; set; }
    }
}
