/*
 * Declares the request and response contracts for an entity's attachments under
 * /projects/{ProjectId}/entity/{EntityCode}/{Id}/attachments: POST uploads, GET lists and DELETE
 * removes by file name. ServiceStack binds each route placeholder to the request property of the
 * same name, and the DataMember names fix the names used on the wire. POST and DELETE answer with
 * FileResponse. GET answers with ResponseAttachmentCollection, which wraps collection metadata and
 * a list of AttachmentResponse items. The types hold no logic; their contents are filled and read
 * by the services that handle these routes.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.File;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.TestRunner.Attachments
{
    /// <summary>
    /// Upload request: ProjectId, EntityCode and Id are bound from the URL path, and File is the
    /// only member not declared as a path parameter; IReturn&lt;FileResponse&gt; tells typed
    /// clients which response type to deserialize.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/entity/{EntityCode}/{Id}/attachments", "POST")]
    public class AttachmentPostRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>
    {
        /// <summary>
        /// The ID of the project to which the test run belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Typed as object, so the property accepts whatever value the binder places there;
        /// DataType "file" only describes it as a file upload in the generated API metadata.
        /// </summary>
        [DataMember(Name = "File", IsRequired = true)]
        [ApiMember(Name = "File", IsRequired = true, DataType = "file")]
        public object File { get; set; }

        /// <summary>
        /// EntityCode (Tests)
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", IsRequired = true, ParameterType = "path")]
        public string EntityCode { get; set; }

        /// <summary>
        /// The test case's ID.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Delete request. The trailing {FileName*} is a wildcard placeholder, so FileName receives the
    /// rest of the path, slashes included; for example .../attachments/docs/a.txt yields FileName
    /// "docs/a.txt".
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/entity/{EntityCode}/{Id}/attachments/{FileName*}", "DELETE")]
    public class AttachmentDeleteRequest : IRequestDto, IProjectSpecificDto, IReturn<FileResponse>
    {
        /// <summary>
        /// The ID of the project to which the test run belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// Bound from the wildcard segment, and it is the only value naming which attachment to
        /// remove, as this DTO carries no attachment Id.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = true)]
        [ApiMember(Name = "FileName", IsRequired = true, ParameterType = "path")]
        public string FileName { get; set; }

        /// <summary>
        /// EntityCode (Tests)
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", IsRequired = true, ParameterType = "path")]
        public string EntityCode { get; set; }

        /// <summary>
        /// The test case's ID.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Envelope returned by AttachmentGetRequest, pairing the shared CollectionResponseMetadata
    /// with the list of attachments.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseAttachmentCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// A null list and an empty list serialize differently, so clients may see either unless
        /// the handler always assigns one.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of attachments")]
        public List<AttachmentResponse> Results { get; set; }
    }

    /// <summary>
    /// List request for one item's attachments. Unlike the POST and DELETE contracts it also
    /// implements IEntityIdSpecificDto&lt;int&gt; and IEntityIdSpecificDto, exposing Id through
    /// those interfaces. The Notes text states the Read-privilege rule, but it exists only as route
    /// metadata and nothing in this type checks it.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/entity/{EntityCode}/{Id}/attachments", "GET", Summary = "Returns information on an attachments", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the attachment.")]
    public class AttachmentGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<ResponseAttachmentCollection>
    {
        /// <summary>
        /// The ID of the project to which the item belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The entity code of the item that has the attachment.
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", Description = "The entity code of the item that has the attachment", IsRequired = true, ParameterType = "path")]
        public string EntityCode { get; set; }

        /// <summary>
        /// The ID of the item whose attachments you want to get.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "\tThe ID of the item whose attachments you want to get", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }

    /// <summary>
    /// One entry in the attachment list. No member is marked IsRequired, and value members fall
    /// back to defaults when unset: Id is 0 and AllowRemove is false.
    /// </summary>
    [DataContract]
    [Api]
    public class AttachmentResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("Id of attachment")]
        public int Id { get; set; }

        [DataMember(Name = "Thumbnail")]
        [Description("Thumbnail")]
        public string Thumbnail { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the attachment")]
        public string Name { get; set; }

        [DataMember(Name = "Type")]
        [Description("The type of the attachment")]
        public string Type { get; set; }

        [DataMember(Name = "Link")]
        [Description("The link to the attachment")]
        public string Link { get; set; }

        /// <summary>
        /// An unset value reads as false, so a client that honours this flag offers no removal
        /// unless the handler sets it to true.
        /// </summary>
        [DataMember(Name = "AllowRemove")]
        [Description("Is the user allowed to remove an attachment")]
        public bool AllowRemove { get; set; }
    }
}
