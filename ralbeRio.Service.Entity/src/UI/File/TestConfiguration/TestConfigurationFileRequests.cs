/*
 * ServiceStack request DTOs for bulk adding, bulk deleting and singly deleting the attachments of
 * a test configuration within a project. Each class binds ProjectId and Id from the URL path and
 * reads IsSequentialRequest from the query string. The bulk requests take their payload, a file
 * array or an ID array, from the request body; the single delete takes the attachment ID from the
 * path. All three carry the TestConfigurations entity code and implement the same project,
 * entity-ID and sequential interfaces, so code written against those interfaces can treat them
 * alike.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.File.TestConfiguration
{
	/// <summary>
	/// POST to the bulkadd path; the literal bulkadd segment keeps this route apart from the
	/// single-attachment route under files. IReturn&lt;ResponseFilesCollection&gt; tells typed
	/// ServiceStack clients to expect a collection of files back.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/bulkadd", "POST", Summary = "Adds collection of the attachments",
	 Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestConfigurations.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestConfigurations)]
    public class TestConfigurationFileBulkAddRequest : IRequestDto, IReturn<ResponseFilesCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id names the test configuration that owns the attachments, not an attachment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Has no ApiMember, so it is not described as a path or query parameter and is read from
        /// the request body.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }
        
        /// <summary>
        /// A query-string flag that keeps the bool default of false when the client omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// Bulk delete uses POST on the bulkdelete path and sends the IDs in the body; IReturnVoid
	/// declares that no response DTO comes back.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments",
		Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestConfigurations.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestConfigurations)]
	public class TestConfigurationFileBulkDeleteRequest : IRequestDto, IReturnVoid, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// IDs of the attachments to remove; without an ApiMember it binds from the body, not from
		/// the path or query.
		/// </summary>
		[DataMember(Name = "FileIds", IsRequired = true)]
		public int[] FileIds { get; set; }

		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	/// <summary>
	/// Single delete uses the DELETE verb with the attachment ID as the last path segment, unlike
	/// the two bulk POST routes above.
	/// </summary>
	[DataContract]
	[Api(Description = "File service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment",
		Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Update privilege for the TestConfigurations.")]
	[EntityCodeSpecificRequestAttribute(EntityCode.TestConfigurations)]
	public class TestConfigurationFileDeleteRequest : IRequestDto, IReturnVoid, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test configuration belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the test configuration to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// FileId picks the attachment, while Id picks the owning test configuration; both come
		/// from the path.
		/// </summary>
		[DataMember(Name = "FileId", IsRequired = true)]
		[ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
		public int FileId { get; set; }

		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}
}
