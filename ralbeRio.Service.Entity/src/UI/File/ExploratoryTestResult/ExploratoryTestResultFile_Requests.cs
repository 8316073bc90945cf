/*
 * Declares the request messages for the attachment endpoints of exploratory test results: list,
 * add one, download, delete one and delete many. The classes follow the same pattern as the defect
 * attachment requests. Route placeholders fill properties of the same name, and the Api attributes
 * only document. They differ in that they are tagged EntityCode.ExploratoryTestResult and sit
 * under "exploratorytestresults" in the URL. A single attachment is added by POST to the files
 * collection, with its details in the body. This file has no bulk add, no lookup by attachment id
 * and no download by name.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Bulk delete goes through POST with the ids in the body. The Notes text only appears in the
    /// API description, and the DTO itself checks no privilege.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments", Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileIds is read from the body without validation, so null, empty or duplicate ids reach
        /// whatever consumes the request.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Deletes one attachment by FileId. DELETE is the only verb this file registers on the
    /// files/{FileId} template.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment", Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultFileDeleteRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the exploratory test step belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test step to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Downloads attachment content by id. It declares no IReturn type, so typed clients get no
    /// response type from it.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream", Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the exploratory test step belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test step to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// {FileName} is part of the template even though it is documented as optional, so a final
        /// segment is needed for the URL to match.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// Inline, Thumbnail and View come from the query string and stay false when they are not
        /// supplied.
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
    /// Lists the attachments of one exploratory test result and returns them as a
    /// ResponseFilesCollection.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files", "GET", Summary = "Returns information on an attachments", Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultFileGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilesCollection>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the item whose attachments you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Adds one attachment by POST to the same URL that the list request answers on GET, so only
    /// the verb selects between the two. The response is a single FileResponse.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files", "POST", Summary = "Adds a new attachment", Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultFilePostRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturn<FileResponse>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// TemporaryFileName, FileName, Title, Comments and FileType have no ApiMember, so they are
        /// read from the body. None is marked required, and each stays null when omitted.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// The Description attributes only add text for documentation tooling and do not affect
        /// binding or validation.
        /// </summary>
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
        /// This optional query flag defaults to false. It is present here because the class
        /// implements ISequentialDto, as in the delete requests.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
