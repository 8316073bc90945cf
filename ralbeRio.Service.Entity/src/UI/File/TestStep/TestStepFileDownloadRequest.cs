/*
 * Defines a GET request that downloads a test-step attachment picked by its ID. The route also
 * carries the file name as a final path segment. It declares no IReturn type. Three query flags
 * change how the file is returned.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestStep
{
	/// <summary>
	/// Both FileId and FileName are path segments in this template, so a URL must supply both to
	/// match it.
	/// </summary>
	[DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/teststeps/{Id}/files/{FileId}/{FileName}", "GET",
        Summary = "Returns file stream"
    )]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class TestStepFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {        
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the test step belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test step to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from {FileId}. It selects the attachment of the test step given by Id.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get",
            ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Marked not required in both attributes, yet it fills the last segment of the route
        /// template.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get",
            ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }
        
        /// <summary>
        /// Inline, Thumbnail and View are independent bools, and each defaults to false when it is
        /// absent from the query string.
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
