/*
 * Request DTO for adding an attachment to an item. Path segments pick the project, entity kind and
 * owning item, Title and Comments come from the query string, and the file content is documented
 * as the request body. The reply is a ResponseFileSingle describing the new attachment.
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
    /// There is no Id field because the attachment does not exist yet; the ResponseFileSingle reply
    /// carries an Id field.
    /// </summary>
    [Api("Files Service")]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files", "POST", Summary = "Adds a new attachment",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) to which you are adding the attachment.")]
    public class RequestFilePost : IProjectSpecificDto, IEmbeddedDto, IEntityCodeSpecificDto, IReturn<ResponseFileSingle>, IRequestDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "EntityCode", Description = "The entity code of the item to which the attachment will be added", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }

        [ApiMember(Name = "EntityId", Description = "The ID of the item to which the attachment will be added", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }

        [ApiMember(Name = "Comments", Description = "Comments to the attachment. Can include HTML markup", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Comments { get; set; }

        /// <summary>
        /// Title is documented as required while Comments is optional, so a request may add an
        /// attachment with no comments.
        /// </summary>
        [ApiMember(Name = "Title", Description = "The user-friendly name (title) of the attachment", ParameterType = "query", DataType = "string", IsRequired = true)]
        public string Title { get; set; }

        /// <summary>
        /// File is typed as object and documented as a body parameter of DataType "file", so this
        /// type does not fix its runtime shape.
        /// </summary>
        [ApiMember(Name = "File", Description = "The file to be attached", ParameterType = "body", DataType = "file", IsRequired = true)]
        public object File { get; set; }
    }
}
