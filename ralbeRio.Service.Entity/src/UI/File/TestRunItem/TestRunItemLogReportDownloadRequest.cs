using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestRunItem;

namespace ralbeRio.Service.Entity.UI.File.TestRunItem
{
    /// <summary>
    /// Returns File content view or icon
    /// </summary>
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{Id}/download", "GET", Summary = "Returns file stream")]
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestRunItem)]
    public class TestRunItemLogReportDownloadRequest : IProjectSpecificDto, IRequestById<int>, IReturn<TestRunItemResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRunItem>, ITestRunIdDto
    {
        /// <summary>
        /// The Id of the project the test run belongs to.
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "Id of the project the test run belongs to",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of a specific test run(the item belongs to).
        /// </summary>
        [ApiMember(
            Name = "TestRunId",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "TestRunId", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// Id of a specified entity in the list of entities in a test run.
        /// </summary>
        [ApiMember(
            Name = "Id",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The name of the attachment
        /// </summary>
        [ApiMember(
            Name = "FileName",
            Description = "The Name of the attachment to get",
            IsRequired = false,
            ParameterType = "query")]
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
