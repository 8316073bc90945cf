/*
 * ServiceStack request DTOs for the attachments of a test host in a project: listing, reading
 * metadata, downloading a stream by ID or by name, adding, updating, partially updating and
 * deleting. The collection path /files and the item path /files/{FileId} are each shared across
 * verbs, so the HTTP method alone decides which DTO ServiceStack binds; GET, PUT, PATCH and DELETE
 * all map onto the item path. Every class binds ProjectId and Id from the path and carries the
 * TestHosts entity code. Only the four writing requests implement ISequentialDto and accept
 * IsSequentialRequest; the read and download requests do not.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.File.TestHost
{
	/// <summary>
	/// GET on the collection path with no FileId segment, so it addresses the whole test host and
	/// declares a ResponseFilesCollection as its result.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files", "GET", Summary = "Returns a list of attachments of the test host",
	Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFileGetRequest : IRequestDto, IReturn<ResponseFilesCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Id names the test host; throughout this file attachment IDs travel in FileId instead.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
	}

	/// <summary>
	/// Adds a single {FileId} segment to the list route; the declared result is one FileResponse
	/// with information on the attachment rather than its content.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/{FileId}", "GET", Summary = "Returns information on an attachment",
	Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Read privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFileGetByIdRequest : IRequestDto, IReturn<FileResponse>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Path-bound, so a request without this segment matches the list route instead of this
		/// one.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }
	}

	/// <summary>
	/// Implements no IReturn interface, so no response DTO type is declared; per its Summary the
	/// result is a file stream. The route places {FileName} after {FileId}.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Optional in both DataMember and ApiMember; when it is not bound, the string stays null.
		/// </summary>
		[DataMember(Name = "FileName", IsRequired = false)]
		[ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
		public string FileName { get; set; }

		/// <summary>
		/// Inline, Thumbnail and View are query-string flags, and each keeps the bool default of
		/// false when the query string omits it.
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

	/// <summary>
	/// Its route has the same number of segments as the FileId/FileName download route; the literal
	/// byname segment in place of {FileId} separates the two, and this DTO has no FileId property.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
    public class TestHostFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileName is the only attachment key on this request besides the host Id, and it binds
        /// from the last path segment.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// The same three query flags as the by-ID download, each false when absent.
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


	/// <summary>
	/// POST on the collection path adds an attachment, so unlike the item routes it has no FileId,
	/// and a FileResponse is declared as the result. TemporaryFileName, FileName, Title, Comments
	/// and FileType carry no ApiMember and are read from the request body, while ProjectId and Id
	/// come from the path.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files", "POST", Summary = "Adds a new attachment",
	Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Add privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFilePostRequest : IRequestDto, IReturn<FileResponse>, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		/// <summary>
		/// The temporary file name
		/// </summary>
		[DataMember(Name = "TemporaryFileName")]
		[System.ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// The file name
		/// </summary>
		[DataMember(Name = "FileName")]
		[System.ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		/// <summary>
		/// The user-friendly name (title) of the attachment
		/// </summary>
		[DataMember(Name = "Title")]
		[System.ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// Comments for the attachment
		/// </summary>
		[DataMember(Name = "Comments")]
		[System.ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// The file type
		/// </summary>
		[DataMember(Name = "FileType")]
		[System.ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Query-string flag shared by the four writing DTOs; it is false when omitted.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// PUT on the item path; it has the same body fields as the POST plus FileId, which names the
	/// attachment to update, and it also declares a FileResponse result.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/{FileId}", "PUT", Summary = "Updates the attachment",
	Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFilePutRequest : IRequestDto, IReturn<FileResponse>, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		/// <summary>
		/// The temporary file name
		/// </summary>
		[DataMember(Name = "TemporaryFileName")]
		[System.ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// The file name
		/// </summary>
		[DataMember(Name = "FileName")]
		[System.ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		/// <summary>
		/// The user-friendly name (title) of the attachment
		/// </summary>
		[DataMember(Name = "Title")]
		[System.ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// Comments for the attachment
		/// </summary>
		[DataMember(Name = "Comments")]
		[System.ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// The file type
		/// </summary>
		[DataMember(Name = "FileType")]
		[System.ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Id selects the test host and FileId the attachment under it; both are required path
		/// segments.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// PATCH on the same item path with the same set of body fields as the PUT, declared in a
	/// different order. DataContractSerializer orders members without an explicit Order
	/// alphabetically, so declaration order does not change that serializer's output. Within this
	/// class, only the verb and the Summary set it apart from the PUT.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/{FileId}", "PATCH", Summary = "Updates the specified fields of an attachment",
	Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFilePatchRequest : IRequestDto, IReturn<FileResponse>, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		/// <summary>
		/// The temporary file name
		/// </summary>
		[DataMember(Name = "TemporaryFileName")]
		[System.ComponentModel.Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>
		/// The user-friendly name (title) of the attachment
		/// </summary>
		[DataMember(Name = "Title")]
		[System.ComponentModel.Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>
		/// The file type
		/// </summary>
		[DataMember(Name = "FileType")]
		[System.ComponentModel.Description("The file type")]
		public string FileType { get; set; }

		/// <summary>
		/// Comments for the attachment
		/// </summary>
		[DataMember(Name = "Comments")]
		[System.ComponentModel.Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>
		/// The file name
		/// </summary>
		[DataMember(Name = "FileName")]
		[System.ComponentModel.Description("The file name")]
		public string FileName { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

	}

	/// <summary>
	/// DELETE on the item path with IReturnVoid, so no response DTO is declared. It shares the path
	/// with the GET, PUT and PATCH DTOs, and the verb decides which one is bound.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment",
	Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestHosts)]
	public class TestHostFileDeleteRequest : IRequestDto, IReturnVoid, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test host belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test host to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Together with ProjectId and Id it fully locates the attachment, since this route carries
		/// no body fields.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		/// <summary>
		/// Same sequential query flag as the other writing DTOs, false when omitted.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}
}
