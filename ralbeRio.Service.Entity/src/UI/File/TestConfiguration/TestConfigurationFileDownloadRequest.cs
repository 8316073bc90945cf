using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestConfiguration
{
	/// <summary>
	/// Request for streaming a test configuration attachment by FileId. The trailing FileName
	/// segment gives the URL a readable file name, but the attachment is selected by FileId.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto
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
		/// Gets or sets the ID of the attachment to get
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", Description = "The ID of the attachment to get", IsRequired = true)]
		public Int32 FileId { get; set; }

		/// <summary>
		/// Gets or sets the Name of the attachment to get
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
		public String FileName { get; set; }

		/// <summary>
		/// Optional query flag that defaults to false. When true, the file is meant to be shown in
		/// place rather than downloaded.
		/// </summary>
		[DataMember(Name = "Inline", IsRequired = false)]
		[ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
		public Boolean Inline { get; set; }

		/// <summary>
		/// Optional query flag that defaults to false. It asks for a thumbnail instead of the file
		/// content.
		/// </summary>
		[DataMember(Name = "Thumbnail")]
		[ApiMember(Name = "Thumbnail", ParameterType = "query")]
		public Boolean Thumbnail { get; set; }

		/// <summary>
		/// Optional query flag that defaults to false. It asks for a viewable rendering of the
		/// file.
		/// </summary>
		[DataMember(Name = "View")]
		[ApiMember(Name = "View", ParameterType = "query")]
		public Boolean View { get; set; }
	}
}
