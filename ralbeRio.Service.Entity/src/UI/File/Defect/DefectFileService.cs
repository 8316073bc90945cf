/*
 * Declares the three write request contracts for attachments on a defect inside a project. POST
 * adds an attachment, PUT updates one and PATCH updates chosen fields of one, and each replies
 * with a FileResponse. All three carry the same five string fields describing the file, plus the
 * project and defect ids bound from the URL. PUT and PATCH also take a FileId, which POST has no
 * place for because its route ends at files. IsSequentialRequest arrives as a query flag and is
 * false when omitted.
 */
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Defect
{
    #region PATCH

    /// <summary>
    /// Shares its route with DefectFilePutRequest, so only the HTTP verb tells the two apart; per
    /// its Summary, PATCH changes just the specified fields.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/{FileId}", "PATCH",
        Summary = "Updates the specified fields of an attachment",
        Notes =
            "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Update privilege for the Defects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// None of the five string fields is marked IsRequired, so each may be left out of the body
        /// and then stays null.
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
        /// Filled from {ProjectId}; the description names it as the project the defect belongs to.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id is the defect's id and is the value behind IEntityIdSpecificDto&lt;int&gt;; the
        /// attachment itself is addressed by FileId.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from the {FileId} segment and picks which attachment of the defect is changed.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path",
            IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Read from the query string rather than the path or body, and defaults to false when
        /// absent; it goes with the ISequentialDto interface.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
    #endregion
    #region POST

    /// <summary>
    /// The route has no {FileId}, so the request names only the project and defect the new
    /// attachment is added to.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files", "POST",
        Summary = "Adds a new attachment",
        Notes =
            "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Add privilege for the Defects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// Holds the same optional strings as the update requests, listed in a different order; the
        /// DataMember names, not the order, give the wire names.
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
        /// Filled from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The defect that receives the new attachment, bound from {Id}.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Query-string flag; false unless supplied.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
    #endregion
    #region PUT

    /// <summary>
    /// Same route and members as DefectFilePatchRequest; the PUT verb is what routes a request here
    /// instead.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/files/{FileId}", "PUT",
        Summary = "Updates the attachment",
        Notes =
            "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Update privilege for the Defects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectFilePutRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<FileResponse>, ISequentialDto
    {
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

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from {FileId}; identifies the attachment being updated.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path",
            IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Query-string flag for ISequentialDto; false unless supplied.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion
}
