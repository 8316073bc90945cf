/*
 * Describes the GET request for an entity's field metadata within a project, and the paged
 * collection that answers it. ServiceStack binds ProjectId from the route path and the other
 * request properties from the query string. IReturn links the request to
 * ResponseMetadataCollection as its typed reply.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Metadata
{
    [Api("Metadata Service")]
    [Route("/api/v1/projects/{ProjectId}/metadata", "GET", Summary = "Returns metadata for the specified entity", Notes = "The authenticating user must belong to a security group that has the <i>Read</i> privilege for the target entity (<i>Defects</i>, <i>Tests</i> and so on).")]
    public class RequestMetadataAll : IRequestAll, IProjectSpecificDto, IEntityCodeSpecificDto, IReturn<ResponseMetadataCollection>
    {
        /// <summary>
        /// Offset and Limit are nullable, so an omitted query parameter stays null rather than
        /// reading as zero.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of entity fields to skip before counting the returned fields", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of fields to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the entity belongs to", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// EntityCode is a query parameter here, while the notes routes take it from the path.
        /// </summary>
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has metadata you need to get", ParameterType = "query", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
    }

    /// <summary>
    /// The overrides only attach per-property API documentation to the base collection members.
    /// </summary>
    public class ResponseMetadataCollection : CollectionResponseBase<ResponseMetadataSingle>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the field list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of fields", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseMetadataSingle[] Results { get; set; }
    }
}
