/*
 * Defines the POST request that adds one attachment to a test. The project and the test come from
 * the URL, while the file names, title, comments, type and an optional step sequence come from the
 * body. The route has no segment for an attachment ID, so the request has no FileId. The declared
 * response is a FileResponse.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.Test
{
	[DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/files", "POST",
        Summary = "Adds a new attachment",
        Notes = "The project with the specified ID must exist. The test with the specified ID must exist. The authenticating user must have the Add privilege for the Tests."
    )]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {        
        /// <summary>
        /// TemporaryFileName and FileName are separate body fields, and each stays null when it is
        /// not sent.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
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

        /// <summary>
        /// Bound from {ProjectId}. The route cannot match without this segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from {Id}. It is the test that receives the new attachment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Query flag that defaults to false when it is absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
        #region Tests specific
        /// <summary>
        /// Nullable, so a body without StepSeq leaves it null rather than 0. This keeps "no step
        /// given" separate from a step sequence of zero. No other test-file request in this group
        /// has this field.
        /// </summary>
        [DataMember(Name = "StepSeq")]
        [Description("The seq of test step")]
        public int? StepSeq { get; set; }
        #endregion
    }
}
