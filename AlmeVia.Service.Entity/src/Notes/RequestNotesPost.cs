/*
 * Describes the POST request that adds a note to an item. The route path supplies ProjectId,
 * EntityCode and EntityId. OriginalId and Description are not route variables, so ServiceStack
 * fills them from the request body or query. The reply is the note as ResponseNoteSingle.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    [Api]
    [Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/notes", "POST",
        Summary = "Adds a new note (comment) to an item",
        Notes = "The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) to which the node will be added")]
    public class RequestNotesPost : IRequestDto, IProjectSpecificDto, IEmbeddedDto, IReturn<ResponseNoteSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "EntityCode", Description = "The type of the item you need to add a note to", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }
        [ApiMember(Name = "EntityId", Description = "The ID of the item you need to add a note to", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int EntityId { get; set; }

        /// <summary>
        /// OriginalId is a plain int, so a request that leaves it out binds as 0, the default its
        /// description names.
        /// </summary>
        [Description("For JIRA synchronization: the ID of the corresponding comment in JIRA. The default value is 0")]
        public int OriginalId { get; set; }
        [Description("The note content. Can include HTML markup")]
        public string Description { get; set; }
    }
}
