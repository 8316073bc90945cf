/*
 * Describes the GET request that lists the notes on one item, and the paged collection returned
 * for it. The route supplies ProjectId, EntityCode and EntityId from the path, so all three must
 * be in the URL. Offset and Limit come from the query string and stay null when omitted. IReturn
 * ties the request to ReponseNotesCollection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    /// <summary>
    /// An Api attribute with no argument gives no service name, unlike the project and metadata
    /// requests.
    /// </summary>
    [Api]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/notes", "GET",
        Summary = "Returns the list of notes (comments) added to an item",
        Notes = "This operation returns notes associated with an entity (item) in QAComplete. The authenticating user must have the Read privilege for the item to which notes belong")]
    public class RequestNotesAll : IRequestAll, IProjectSpecificDto, IEmbeddedDto, IReturn<ReponseNotesCollection>
    { 
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has notes", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
        [ApiMember(Name = "EntityId", Description = "The ID of the item that has notes", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }
        /// <summary>
        /// Offset counts the notes skipped before the first one returned, so with Offset 20 and
        /// Limit 10 the request describes notes 21 through 30.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of notes to skip before counting the returned notes", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of notes to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
    }

    /// <summary>
    /// This has the same shape as the other collection responses; the overrides carry note-specific
    /// documentation on Metadata and Results.
    /// </summary>
    public class ReponseNotesCollection : CollectionResponseBase<ResponseNoteSingle>
    { 
        [ApiMember(Name = "Metadata", Description = "Metadata about the note list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }
        [ApiMember(Name = "Results", Description = "An array of notes", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseNoteSingle[] Results { get; set; }
    }
}
