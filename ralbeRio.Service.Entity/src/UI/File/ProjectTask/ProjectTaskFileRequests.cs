namespace ralbeRio.Service.Entity.UI.File.ProjectTask
{
	using ZALNETIA.Common.Constants;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ServiceStack.ServiceHost;
	using System.Runtime.Serialization;

	/// <summary>
	/// Adds several attachments to a project task in one call and returns them as a collection.
	/// Files comes from the body and is declared required, but it has no ApiMember, so it does not
	/// appear among the documented path or query parameters.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/bulkadd", "POST", Summary = @"Adds collection of the attachments", 
		Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the ProjectTasks.")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskFileBulkAddRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>, ISequentialDto
	{
		/// <summary>
		/// Gets or sets the ID of the project to which the project entity belongs
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the entity object to which the Files will be added
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the usefull info about attachments
		/// </summary>
		[DataMember(Name = "Files", IsRequired = true)]
		public FileForAdd[] Files { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// Removes several attachments, given by FileIds in the body. It uses POST instead of DELETE so
	/// that the array can travel in a request body. IReturnVoid means no body comes back.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/projecttask/{Id}/files/bulkdelete", "POST", Summary = @"Removes collection of the attachments", 
		Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the ProjectTasks.")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
	{
		/// <summary>
		/// Gets or sets the ID of the project to which the project entity belongs
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the entity object to which the Files will be removed from
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the Ids of the attachments which will be removed
		/// </summary>
		[DataMember(Name = "FileIds", IsRequired = true)]
		public int[] FileIds { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// Deletes one project task attachment, picked by FileId from the path. The Notes state the
	/// Update privilege as the requirement for this call.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/{FileId}", "DELETE", Summary = @"Deletes an attachment", 
		Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTasks.")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
	{
		/// <summary>
		/// Gets or sets the ID of the project the ProjectTask belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the ProjectTask to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// Project task counterpart of the release by-name download. The literal "byname" segment keeps
	/// it apart from id-based routes. It has no IReturn type, and the Summary says it returns a
	/// file stream.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/projecttasks/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		/// Gets or sets the ID of the project the ProjectTask belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the ProjectTask to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the Name of the attachment to get
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
		public string FileName { get; set; }

		/// <summary>
		/// Optional query flag, false when absent. It mirrors the release download flags so that
		/// both entity types accept the same options.
		/// </summary>
		[DataMember(Name = "Inline", IsRequired = false)]
		[ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
		public bool Inline { get; set; }

		/// <summary>
		/// Optional flag, false when it is not in the query string.
		/// </summary>
		[DataMember(Name = "Thumbnail")]
		[ApiMember(Name = "Thumbnail", ParameterType = "query")]
		public bool Thumbnail { get; set; }

		/// <summary>
		/// Optional flag, false when it is not in the query string.
		/// </summary>
		[DataMember(Name = "View")]
		[ApiMember(Name = "View", ParameterType = "query")]
		public bool View { get; set; }
	}
}
