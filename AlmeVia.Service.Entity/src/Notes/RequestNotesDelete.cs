/*
 * Describes the DELETE request that removes one note from an item, with every property bound from
 * the route path. IReturnVoid declares that the call has no typed response body, unlike the GET
 * and PUT requests on the same route, which reply with ResponseNoteSingle.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    /// <summary>
    /// Deleting a note needs the same Update privilege that adding or editing one does, per the
    /// Notes text on each route.
    /// </summary>
    [Api]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/notes/{Id}", "DELETE",
        Summary = "Deletes a note (comment) from an item",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the note.")]
    public class RequestNotesDelete : IRequestDto, IProjectSpecificDto, IEmbeddedDto, IIdentifiableDto, IReturnVoid
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has the note", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
        [ApiMember(Name = "EntityId", Description = "The ID of the item that has the note", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the note you need to delete", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
    }
}
