/*
 * Declares the request messages for the HTTP endpoints that list, read, download, add in bulk and
 * delete the attachments of a defect within a project. Each class is a plain data contract. Its
 * Route attribute binds a URL template and verb to the class, and each placeholder in braces fills
 * the property of the same name; members that are not placeholders come from the query string or
 * the body. The Api and ApiMember attributes only feed the generated API description. Every class
 * is tagged with EntityCode.Defect and marked with shared interfaces, so code written against
 * those interfaces can handle any of them.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.Defect
{
    /// <summary>
    /// Downloads an attachment by its name rather than its id. The literal "byname" segment is what
    /// separates this template from the FileId/FileName download route, which also has eight
    /// segments. Unlike that download, this class does not implement
    /// IEntityIdSpecificDto&lt;int&gt; and declares no IReturn type, so typed clients learn no
    /// response type from it.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/byname/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileDownloadByFileNameRequest : IRequestDto, IProjectSpecificDto
    {
        /// <summary>
        /// ProjectId and Id are filled from the URL path, so they are present on every routed
        /// request; a DTO built by hand and left unset keeps 0 in both.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileName is a path placeholder, so a URL with nothing after "byname" does not match this
        /// route.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Inline, Thumbnail and View are optional query flags that keep the bool default false
        /// when absent. The class only carries them and applies none of them itself.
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
    /// Adds several attachments to one defect in a single POST. The literal "bulkadd" segment
    /// together with the POST verb keeps this route apart from the GET and DELETE routes on
    /// files/{FileId}. IReturn&lt;ResponseFilesCollection&gt; tells typed clients to expect a
    /// collection of files back.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/bulkadd", "POST", Summary = "Adds collection of the attachments", Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileBulkAddRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturn<ResponseFilesCollection>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Files has no ApiMember, so it is not documented as a path or query parameter and is read
        /// from the request body. If it is omitted it stays null, and the DTO does not reject an
        /// empty array.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

        /// <summary>
        /// IsSequentialRequest is an optional query flag that is false when absent. It appears on
        /// exactly the classes that implement ISequentialDto, and nothing in the DTO acts on it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Deletes several attachments of one defect through POST rather than DELETE, carrying the ids
    /// in the body. IReturnVoid declares that no response body is expected.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments", Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the Bugs.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileIds comes from the body and the DTO enforces no rules on it, so null, empty or
        /// repeated ids pass through unchanged.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Deletes a single attachment chosen by FileId. It shares its URL template with
    /// DefectFileGetByIdRequest and differs from it only by the DELETE verb.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment", Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Update privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileDeleteRequest : IRequestDto, IProjectSpecificDto, ISequentialDto, IReturnVoid, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }


    }

    /// <summary>
    /// Downloads an attachment by id, with the name as a trailing path segment. Like the by-name
    /// download, it declares no IReturn type.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/{FileId}/{FileName}", "GET", Summary = "Returns file stream")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileDownloadRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// FileName is documented as optional here, but {FileName} is still part of the route
        /// template, so a request needs some final segment after the FileId to match this route.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false)]
        [ApiMember(Name = "FileName", Description = "The Name of the attachment to get", ParameterType = "path", IsRequired = false)]
        public string FileName { get; set; }

        /// <summary>
        /// These flags are read from the query string and default to false, the same as on the
        /// by-name download.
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
    /// Returns metadata for one attachment as a FileResponse. It uses the same URL as
    /// DefectFileDeleteRequest but is answered on GET.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/{FileId}", "GET", Summary = "Returns information on an attachment", Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Read privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }
    }

    /// <summary>
    /// Lists the attachments of one defect. The route ends at "files" with no FileId, and the
    /// result type is ResponseFilesCollection, the same one that bulk add returns.
    /// </summary>
    [DataContract]
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files", "GET", Summary = "Returns a list of attachments of the defect", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFileGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilesCollection>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
