/*
 * Defines request shapes for reading, adding, updating and deleting notes on a single list. All of
 * them use the /ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes path, with {NoteId}
 * appended for operations on one note. In every class Id is the list that owns the notes and
 * NoteId the note itself, so IEntityIdSpecificDto<int> refers to the list. The three write
 * requests also implement ISequentialDto through an IsSequentialRequest query flag. The GET
 * requests declare ResponseNoteCollection or NoteResponse through IReturn, PATCH and POST declare
 * NoteResponse, and DELETE declares no response type.
 */
namespace ralbeRio.Service.Entity.UI.Note.List
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// This describes the HTTP GET method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes", "GET", Summary = "Returns the list of notes (comments) added to the list", Notes = "The project with the specified ID must exist. This operation returns notes associated with an entity (item) in QAComplete. The authenticating user must have the Read privilege for the item to which notes belong"), Api(Description = "Note service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListNoteGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        /// <summary>
        /// For GET /ui/projects/7/lists/3/15/notes, ProjectId is 7, ListManagerId 3 and Id 15. All
        /// notes on list 15 come back as one ResponseNoteCollection; this class has no paging or
        /// filtering fields.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ListManagerId is a required path value even though Id names the list, so every note
        /// route is scoped by project, list manager and list.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose notes you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// This describes the HTTP GET method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes/{NoteId}", "GET", Summary = "Returns the note (comment) added to the list", Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Read privilege for the list that contains the note."), Api(Description = "Note service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose note you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId picks one note from list Id: /lists/3/15/notes/42 binds Id 15 and NoteId 42.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to get", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }
    }

    /// <summary>
    /// This describes the HTTP PATCH method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes/{NoteId}", "PATCH", Summary = "Updates the specified fields of the note (comment)", Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Update privilege for the list that contains the note."), Api(Description = "Note service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListNotePatchRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>, ISequentialDto
    {
        /// <summary>
        /// Shares its route template with ListNoteGetByIdRequest and ListNoteDeleteRequest; the
        /// HTTP verb alone decides which of the three classes a request binds to.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose note will be updated", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to update", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        /// <summary>
        /// The only content field. It has no ApiMember and no path placeholder, so it is not
        /// documented as a path or query parameter, and it is null when the request omits it.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description { get; set; }
        /// <summary>
        /// Satisfies ISequentialDto. As a plain bool it is false unless the query sets it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// This describes the HTTP POST method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes", "POST", Summary = "Adds a new note (comment) to the list", Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Update privilege for the list to which the node will be added"), Api(Description = "Note service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListNotePostRequest : IRequestDto,
        IProjectSpecificDto, IListManagerIdDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Posts to the notes collection path without {NoteId}, since the note being added has no
        /// id yet. Id is the list that receives it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the item to which the note will be added", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Holds the new note's text. Nothing in this class requires it, so an empty or missing
        /// value reaches the handler as it is.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// This describes the HTTP DELETE method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/notes/{NoteId}", "DELETE", Summary = "Deletes a note (comment) from an item", Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Update privilege for the list that contains the note."), Api(Description = "Note service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListNoteDeleteRequest : IRequestDto,
        IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Unlike the other note requests, this one implements no IReturn&lt;T&gt;, so typed
        /// clients have no declared response body type for it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose note will be deleted", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId selects the note to remove. Id must name the list it belongs to, and both are
        /// required path ints.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", Description = "The ID of the note to delete", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        /// <summary>
        /// Same sequential flag as on the POST and PATCH requests; false when absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
