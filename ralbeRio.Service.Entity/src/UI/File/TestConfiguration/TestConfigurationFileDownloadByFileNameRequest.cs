using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestConfiguration
{
	/// <summary>
	/// Request for streaming a test configuration attachment found by its name rather than its ID.
	/// Because FileName is the last path segment, a name containing a slash will not match this
	/// route.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto
	{
		/// <summary>
		/// Gets or sets the Id of the project the test configuration belongs to
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", Description = "The Id of the project the test configuration belongs to", IsRequired = true)]
		public Int32 ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the test configuration to get
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", Description = "The ID of the test configuration to get", IsRequired = true)]
		public Int32 Id { get; set; }

		/// <summary>
		/// Gets or sets the Name of the attachment to get
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
		public String FileName { get; set; }

		/// <summary>
		/// When true, the file is meant to be shown in the browser rather than saved. It is a query
		/// parameter and defaults to false when omitted.
		/// </summary>
		[DataMember(Name = "Inline", IsRequired = false)]
		[ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
		public Boolean Inline { get; set; }

		/// <summary>
		/// Asks for a thumbnail instead of the full file. It is optional and false by default.
		/// </summary>
		[DataMember(Name = "Thumbnail")]
		[ApiMember(Name = "Thumbnail", ParameterType = "query")]
		public Boolean Thumbnail { get; set; }

		/// <summary>
		/// Asks for a viewable rendering of the file. It is optional and false by default, like
		/// Inline and Thumbnail.
		/// </summary>
		[DataMember(Name = "View")]
		[ApiMember(Name = "View", ParameterType = "query")]
		public Boolean View { get; set; }
	}
}
