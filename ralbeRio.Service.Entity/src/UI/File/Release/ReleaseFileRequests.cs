namespace ralbeRio.Service.Entity.UI.File.Release
{
	using System.Runtime.Serialization;
	using ZALNETIA.Common.Constants;
	using ralbeRio.Service.Entity.Common.Attributes;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ServiceStack.ServiceHost;
	using ComponentModel = System.ComponentModel;

	/// <summary>
	/// Download by name. The literal "byname" segment keeps this GET apart from the
	/// "/files/{FileId}" routes. It declares no IReturn type, so clients don't get a typed response
	/// DTO and the handler decides what the body holds. ProjectId and Id come from the path, and
	/// the attribute and interfaces tie the request to releases.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/byname/{FileName}", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the Name of the attachment to get
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
		public string FileName { get; set; }

		/// <summary>
		/// Query flag. When it is left out of the query string it stays false, the bool default.
		/// The three flags together change how the same file is returned, not which file is picked.
		/// </summary>
		[DataMember(Name = "Inline", IsRequired = false)]
		[ApiMember(Name = "Inline", ParameterType = "query", IsRequired = false)]
		public bool Inline { get; set; }

		/// <summary>
		/// Optional query flag with no IsRequired setting. When it is absent it reads as false, so
		/// callers that never send it get the default response.
		/// </summary>
		[DataMember(Name = "Thumbnail")]
		[ApiMember(Name = "Thumbnail", ParameterType = "query")]
		public bool Thumbnail { get; set; }

		/// <summary>
		/// Optional query flag that defaults to false when absent. Renaming it breaks clients that
		/// already send "View" in the query string, because DataMember and ApiMember both fix the
		/// wire name.
		/// </summary>
		[DataMember(Name = "View")]
		[ApiMember(Name = "View", ParameterType = "query")]
		public bool View { get; set; }

		#endregion
	}

	/// <summary>
	/// Deletes one release attachment. DELETE on the same path shape as the get-by-id and patch
	/// requests, so the HTTP verb alone picks the handler. IReturnVoid means clients expect no
	/// response body. ISequentialDto puts it with the other write requests that carry
	/// IsSequentialRequest.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/{FileId}", "DELETE")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Query flag that ISequentialDto exposes. It defaults to false when the caller leaves it
		/// out. It is kept as a query parameter so it never clashes with the path segments.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

		#endregion
	}

	/// <summary>
	/// Download by id, with the file name added as a final path segment. FileId decides which file
	/// is returned. FileName is marked not required in both attributes, yet the route only matches
	/// when that segment is present; without it the GET falls to the get-by-id route. Like the
	/// by-name download, it has no IReturn type.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/{FileId}/{FileName}", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Gets or sets the Name of the attachment to get
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
		public string FileName { get; set; }

		/// <summary>
		/// Same three optional query flags as the by-name download, so both download routes accept
		/// the same options. Each defaults to false when absent.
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

		#endregion
	}

	/// <summary>
	/// Returns the attachment's metadata as a FileResponse, not its content. The route has exactly
	/// the same path as the download route minus the name segment, so adding a trailing name turns
	/// a metadata request into a download.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/{FileId}", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		#endregion
	}

	/// <summary>
	/// Lists all attachments of one release as a ResponseFilesCollection. The route has no FileId,
	/// so an empty release gives an empty collection instead of a route miss.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFileGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		#endregion
	}

	/// <summary>
	/// Partial update of one attachment. Body properties carry no ApiMember, so they are read from
	/// the request body. The path still supplies ProjectId, Id and FileId.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/{FileId}", "PATCH")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the temporary file name.
		/// </summary>
		/// <value>The temporary file name.</value>
		[DataMember(Name = "TemporaryFileName")]
		[ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[DataMember(Name = "Title")]
		[ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the type of the file.
		/// </summary>
		/// <value>The type of the file.</value>
		[DataMember(Name = "FileType")]
		[ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		/// <summary>
		/// Gets or sets comments on the file.
		/// </summary>
		/// <value>The comments.</value>
		[DataMember(Name = "Comments")]
		[ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// Body field with no ApiMember attribute. It travels in the request body, unlike the
		/// FileName path segment on the download routes.
		/// </summary>
		[DataMember(Name = "FileName")]
		[ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

		#endregion
	}

	/// <summary>
	/// Uploads a new attachment to a release. The route has no FileId because the server assigns
	/// it; the FileResponse sent back carries it. TemporaryFileName refers to content uploaded
	/// earlier under that name.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files", "POST")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the temporary file name.
		/// </summary>
		/// <value>The temporary file name.</value>
		[DataMember(Name = "TemporaryFileName")]
		[ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// Gets or sets the file name.
		/// </summary>
		/// <value>The file name.</value>
		[DataMember(Name = "FileName")]
		[ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		[DataMember(Name = "Title")]
		[ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets comments on the file.
		/// </summary>
		/// <value>The comments.</value>
		[DataMember(Name = "Comments")]
		[ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or sets the type of the file.
		/// </summary>
		/// <value>The type of the file.</value>
		[DataMember(Name = "FileType")]
		[ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

		#endregion
	}

	/// <summary>
	/// Full replacement of an attachment's fields. It has the same body shape as the post request,
	/// plus FileId in the path to pick the attachment being replaced.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/releases/{Id}/files/{FileId}", "PUT")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFilePutRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the temporary file name.
		/// </summary>
		/// <value>The temporary file name.</value>
		[DataMember(Name = "TemporaryFileName")]
		[ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// Gets or sets the file name.
		/// </summary>
		/// <value>The file name.</value>
		[DataMember(Name = "FileName")]
		[ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[DataMember(Name = "Title")]
		[ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets comments on the file.
		/// </summary>
		/// <value>The comments.</value>
		[DataMember(Name = "Comments")]
		[ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or sets the type of the file.
		/// </summary>
		/// <value>The type of the file.</value>
		[DataMember(Name = "FileType")]
		[ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		/// <summary>
		/// Gets or sets the ID of the project the Release belongs to.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Gets or sets the ID of the Release to get.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the ID of the attachment to get.  Obtained via an IRequestDto&gt;IEnumerable&lt;AttachmentResponse&gt;.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Sequencing flag, read from the query string and false by default.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

		#endregion
	}
}
