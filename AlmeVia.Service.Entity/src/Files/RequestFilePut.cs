/*
 * Request DTO for replacing an attachment as a whole: the path matches the ID-based attachment
 * routes, and Title, Comments and the new file content are sent in full. Unlike RequestFilePatch,
 * these are plain auto-properties, so an omitted Comments cannot be told apart from one sent as
 * null.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Files
{
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    /// <summary>
    /// The route template matches the GET, DELETE and PATCH attachment routes; only the PUT verb
    /// selects this request type.
    /// </summary>
    [Api("Files Service")]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{Id}", "PUT", Summary = "Updates the attachment",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the attachment.")]
    public class RequestFilePut : IProjectSpecificDto, IEmbeddedDto, IEntityCodeSpecificDto, IReturn<ResponseFileSingle>, IIdentifiableDto, IRequestDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "EntityCode", Description = "The type of the item that has the attachment", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }

        [ApiMember(Name = "EntityId", Description = "The ID of the item that has the attachment", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }

        /// <summary>
        /// Id names the existing attachment to replace, while EntityCode and EntityId locate the
        /// item that owns it.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the attachment you need to update", ParameterType = "path", DataType = "string", IsRequired = true)]
        public int Id { get; set; }

        [ApiMember(Name = "Comments", Description = "The comments on the attachment (can include HTML markup)", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Comments { get; set; }

        /// <summary>
        /// Title is documented as required, so a full update resends it even when it does not
        /// change.
        /// </summary>
        [ApiMember(Name = "Title", Description = "The user-friendly name (title) of the attachment", ParameterType = "query", DataType = "string", IsRequired = true)]
        public string Title { get; set; }

        /// <summary>
        /// File carries the replacement content and, as in RequestFilePost, is typed as object with
        /// DataType "file".
        /// </summary>
        [ApiMember(Name = "File", Description = "The file that contains the attachment's new contents", ParameterType = "body", DataType = "file", IsRequired = true)]
        public object File { get; set; }
    }
}
