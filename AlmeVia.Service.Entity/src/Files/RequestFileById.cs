/*
 * Request DTOs that address one attachment by project, entity code, owning item ID and attachment
 * ID. A shared base holds the four path fields, and two empty subclasses bind the same URL
 * template to different verbs: GET returns a ResponseFileSingle and DELETE returns nothing. A path
 * field added to the base changes the binding of both routes together.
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
    /// The base carries no Route attribute, so URL binding comes from the subclasses that inherit
    /// these fields.
    /// </summary>
    [Api("Files Service")]
    public class RequestFileByIdBase : IIdentifiableDto, IProjectSpecificDto, IEmbeddedDto, IEntityCodeSpecificDto, IRequestDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// EntityCode is a string path segment naming the kind of owning item, so one route
        /// template serves attachments of every entity type.
        /// </summary>
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has the attachment", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }

        [ApiMember(Name = "EntityId", Description = "The ID of the item that has the attachment", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }

        [ApiMember(Name = "Id", Description = "The ID of the attachment", ParameterType = "path", DataType = "string", IsRequired = true)]
        public int Id { get; set; }
    }


    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{Id}", "GET", Summary = "Returns information on an attachment",
        Notes = "The authenticating user must have the <i>Read</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the attachment.")]
    public class RequestFileById : RequestFileByIdBase, IReturn<ResponseFileSingle>
    {
    }

    /// <summary>
    /// Same URL template as the GET route above; the HTTP verb selects which request type is bound,
    /// and IReturnVoid declares that no reply body is returned.
    /// </summary>
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{Id}", "DELETE", Summary = "Deletes an attachment",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the attachment.")]
    public class RequestFileByIdDelete : RequestFileByIdBase, IReturnVoid
    { }
}
