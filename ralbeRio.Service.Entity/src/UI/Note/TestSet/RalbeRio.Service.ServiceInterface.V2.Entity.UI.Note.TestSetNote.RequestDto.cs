/*
 * Request DTOs for the notes of a test set, covering listing, fetching one, adding, editing and
 * deleting. ServiceStack binds each class to a route under
 * /ui/projects/{ProjectId}/testsets/{Id}/notes and an HTTP verb, filling ProjectId, Id and NoteId
 * from the path. Each class is tagged with EntityCode.TestSet and implements IProjectSpecificDto
 * and IEntityIdSpecificDto<int>, so code that handles any entity's notes can read the ids through
 * those interfaces. The write requests also implement ISequentialDto and take an optional
 * IsSequentialRequest flag from the query. The IReturn markers declare the result type: a
 * collection for the list, a single NoteResponse for the by-id read and the writes, and none for
 * delete.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Note.TestSet
{
    #region GET requests
    /// <summary>
    /// The list request has only the project and test set ids, so it resolves to the plain notes
    /// path and declares a ResponseNoteCollection.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/notes", "GET")]
    public class TestSetNoteGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseNoteCollection>, IEntityIdSpecificDto<int>
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/notes/{NoteId}", "GET")]
    public class TestSetNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// As in every class here, IsRequired on ApiMember and DataMember marks the id as
        /// mandatory, and the path placeholder supplies it whenever the route matches.
        /// </summary>
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }
    }
    #endregion



    #region POST requests
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/notes", "POST")]
    public class TestSetNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// The note body has no path placeholder or ApiMember entry, so it comes from the request
        /// content; if it is omitted, the string stays null.
        /// </summary>
        [Description("The note’s contents")]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// This flag is optional and defaults to false when the query leaves it out.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion

    #region PATCH requests
    /// <summary>
    /// PATCH uses the same path as the by-id GET and the DELETE, so only the verb selects this DTO.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/notes/{NoteId}", "PATCH")]
    public class TestSetNotePatchRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [Description("The note’s contents")]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }

        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion

    #region DELETE requests
    /// <summary>
    /// DELETE declares no IReturn&lt;T&gt;, unlike the GET, POST and PATCH requests, so typed
    /// clients have no response type to deserialize.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/notes/{NoteId}", "DELETE")]
    public class TestSetNoteDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId names the note to delete under the test set given by Id.
        /// </summary>
        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }

        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion
}
