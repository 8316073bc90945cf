/*
 * Request DTOs for listing, reading, adding, editing and removing the notes of a test
 * configuration. ServiceStack maps each class to a route under
 * /ui/projects/{ProjectId}/testconfigurations/{Id}/notes and an HTTP verb. Path placeholders fill
 * the properties of the same names, Description arrives in the request content, and
 * IsSequentialRequest arrives in the query. All five classes are tagged with
 * EntityCode.TestConfiguration and expose ProjectId and Id through IProjectSpecificDto and
 * IEntityIdSpecificDto<int>, so common code can find the project and entity from any of them. The
 * three routes that end in {NoteId} share one path and differ only by GET, PATCH or DELETE.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Note.TestConfiguration
{
    #region GET requests
    /// <summary>
    /// Without a NoteId, this GET addresses the whole notes path and declares a
    /// ResponseNoteCollection as its result.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/notes", "GET")]
    public class TestConfigurationNoteGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseNoteCollection>, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// IsRequired appears on both ApiMember and DataMember to mark the id as mandatory, and the
        /// route guarantees it by placing it in the path.
        /// </summary>
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/notes/{NoteId}", "GET")]
    public class TestConfigurationNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId narrows the result to a single note, which is why this request declares a
        /// NoteResponse.
        /// </summary>
        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }
    }
    #endregion



    #region POST requests
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/notes", "POST")]
    public class TestConfigurationNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// The note text has no placeholder or ApiMember entry, so it never comes from the path; it
        /// is null when a request omits it.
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
        /// Only the POST, PATCH and DELETE classes here implement ISequentialDto, not the GETs; the
        /// flag is optional and stays false when the query doesn't set it.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion

    #region PATCH requests
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/notes/{NoteId}", "PATCH")]
    public class TestConfigurationNotePatchRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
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

        /// <summary>
        /// NoteId names the note to edit under the test configuration given by Id.
        /// </summary>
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
    /// Unlike the other requests, DELETE implements no IReturn&lt;T&gt;, so typed clients see no
    /// declared response type for it.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/notes/{NoteId}", "DELETE")]
    public class TestConfigurationNoteDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// NoteId picks the note to remove; it and Id both come from the path.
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
