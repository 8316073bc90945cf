/*
 * Defines the PUT request for one attachment on a test. Its members, bindings and FileResponse
 * return type match the PATCH request on the same route template. The only difference is the HTTP
 * verb, so the two requests reach different handlers. ProjectId, Id and FileId come from the path,
 * IsSequentialRequest comes from the query string, and the strings come from the body.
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
	/// This shares the URL template of TestFilePatchRequest, and ServiceStack chooses between the
	/// two by the verb, PUT here.
	/// </summary>
	[DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/files/{FileId}", "PUT",
        Summary = "Updates the attachment",
        Notes = "The project with the specified ID must exist. The test with the specified ID must exist. The authenticating user must have the Update privilege for the Tests."
    )]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilePutRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {        
        /// <summary>
        /// Any body field the client does not send stays null.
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
        /// Bound from {ProjectId}. A URL without it does not match this route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from {FileId}. Together with Id it picks one attachment of one test.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update",
            ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Query flag that defaults to false when it is absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
