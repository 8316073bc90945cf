/*
 * Defines the PATCH request that changes the details of one attachment on a test. ServiceStack
 * fills ProjectId, Id and FileId from the matching segments of the route template and
 * IsSequentialRequest from the query string. Every other field is read from the request body under
 * its DataMember name. IReturn<FileResponse> declares the response type, so typed clients get a
 * FileResponse back from this call.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.Test
{
	/// <summary>
	/// The route segment "tests" and EntityCode.Test tie this DTO to tests.
	/// TestStepFilePatchRequest has the same members and differs only in its URL segment and its
	/// entity code.
	/// </summary>
	[DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/files/{FileId}", "PATCH",
        Summary = "Updates the specified fields of an attachment",
        Notes = "The project with the specified ID must exist. The test with the specified ID must exist. The authenticating user must have the Update privilege for the Tests."
    )]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {        
        /// <summary>
        /// The body fields are strings, so any field the client leaves out of the body stays null
        /// here rather than becoming an empty string.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        /// <summary>
        /// Bound from the {ProjectId} path segment. The route only matches a URL that contains this
        /// segment, so in practice the value always comes with the call.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from {Id}. It names the test that owns the attachment, and FileId below picks the
        /// attachment within it.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Taken from the last path segment. A URL without an attachment ID cannot match this
        /// route.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update",
            ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Read from the query string. It stays false when the query string does not include it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
