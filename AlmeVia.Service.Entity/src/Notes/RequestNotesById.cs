/*
 * Describes the GET request for one note, addressed by project, item type, item ID and note ID,
 * all taken from the route path. The PUT and DELETE note requests share this route template, so
 * the HTTP verb alone selects which DTO ServiceStack binds. IReturn names ResponseNoteSingle as
 * the reply.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    [Api]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/notes/{Id}", "GET",
        Summary = "Returns the note (comment) added to an item",
        Notes = "The authenticating user must have the <i>Read</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the note.")]
    public class RequestNotesById : IRequestDto, IProjectSpecificDto, IEmbeddedDto, IIdentifiableDto, IReturn<ResponseNoteSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has the note", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
        [ApiMember(Name = "EntityId", Description = "The ID of the item that has the note", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }
        /// <summary>
        /// Id is the note's own identifier, distinct from EntityId, which identifies the item that
        /// holds the note.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the note you need to get", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
    }
}
