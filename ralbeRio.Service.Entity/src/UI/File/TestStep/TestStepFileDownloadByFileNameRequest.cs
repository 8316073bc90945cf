/*
 * Defines a GET request that fetches a test-step attachment by its file name rather than by its
 * ID. Unlike the other requests in this group, it declares no IReturn type and no ISequentialDto.
 * The path gives the project, the test step and the name, and three optional query flags shape the
 * download.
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
	/// The literal segment "byname" sets this route apart from the route of
	/// TestStepFileDownloadRequest, which has an ID segment in the same place.
	/// </summary>
	[DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/teststeps/{Id}/files/byname/{FileName}", "GET",
        Summary = "Returns file stream"
    )]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class TestStepFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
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
        /// Taken from the last path segment. The DataMember marks it optional, but the route still
        /// cannot match a URL without a file name.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get",
            ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }
        
        /// <summary>
        /// The three query flags are plain bools, so each one is false unless the query string sets
        /// it.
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
