/*
 * Describes the PUT request that replaces a note's content and external ID. The four route
 * variables locate the note, while OriginalId and Description come from the request body or query.
 * The same route template also serves GET and DELETE, so only the verb distinguishes this DTO. The
 * updated note returns as ResponseNoteSingle.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    [Api]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/notes/{Id}", "PUT",
        Summary = "Updates the note (comment) added to an item",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the note.")]
    public class RequestNotesPut : IRequestDto, IProjectSpecificDto, IEmbeddedDto, IIdentifiableDto, IReturn<ResponseNoteSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "EntityCode", Description = "The type of the item that has the note", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
        [ApiMember(Name = "EntityId", Description = "The ID of the item that has the note", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the note you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// OriginalId is a non-nullable int, so omitting it binds 0, and the DTO cannot tell that
        /// apart from an explicit 0.
        /// </summary>
        [Description("For JIRA synchronization: the ID of the corresponding comment in JIRA. The default value is 0")]
        public int OriginalId { get; set; }
        [Description("The note content. Can include HTML markup")]
        public string Description { get; set; }
    }
}
