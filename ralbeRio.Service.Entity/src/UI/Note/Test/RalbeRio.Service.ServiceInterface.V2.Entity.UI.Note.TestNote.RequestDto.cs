/*
 * Request DTOs for listing, reading, adding and editing the notes of a test inside a project.
 * ServiceStack binds each class to a route under /ui/projects/{ProjectId}/tests/{Id}/notes and an
 * HTTP verb, filling ProjectId, Id and NoteId from path placeholders of the same names. The
 * DataMember names fix the wire names when the DTO is serialized. Every class carries
 * EntityCodeSpecificRequest with EntityCode.Test and implements IProjectSpecificDto and
 * IEntityIdSpecificDto<int>, so shared code can read the project and entity ids through those
 * interfaces without knowing the concrete type. The IReturn marker tells typed clients whether a
 * call yields one NoteResponse or a ResponseNoteCollection.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Note.Test
{
    #region GET requests
    /// <summary>
    /// This GET takes no NoteId and targets the whole notes path, and its IReturn declares a
    /// ResponseNoteCollection rather than a single note.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/notes", "GET")]
    public class TestNoteGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseNoteCollection>, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// ApiMember describes the parameter for the service metadata, and DataMember sets its
        /// serialized name; because the route puts the value in the path, a URL that matches the
        /// route always supplies it.
        /// </summary>
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/notes/{NoteId}", "GET")]
    public class TestNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId picks one note under the test given by Id, so a request to this route carries all
        /// three ids.
        /// </summary>
        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }
    }
    #endregion

    #region POST requests
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/notes", "POST")]
    public class TestNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// Description has no route placeholder and no ApiMember entry, so it is read from the
        /// request content rather than the path; it isn't marked required and stays null when a
        /// caller leaves it out.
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
        /// This flag comes from ISequentialDto and is optional in the query; when it is absent, the
        /// bool keeps its default of false.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion

    #region PATCH requests
    /// <summary>
    /// PATCH shares its path with the by-id GET, and ServiceStack tells the two apart only by the
    /// HTTP verb.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/notes/{NoteId}", "PATCH")]
    public class TestNotePatchRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// The new note text travels the same way as in the POST request, in the content rather
        /// than the path.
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

        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }

        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion
}
