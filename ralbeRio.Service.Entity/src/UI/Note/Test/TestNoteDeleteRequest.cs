/*
 * Maps DELETE on one note of a test within a project. ProjectId, Id and NoteId are filled from
 * path segments, and IsSequentialRequest from the query string.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Note.Test
{
    [DataContract, Api(Description = "Note service"),
    Route("/ui/projects/{ProjectId}/tests/{Id}/notes/{NoteId}", "DELETE"),
    EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestNoteDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true), ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true), ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Id holds the test from the tests/{Id} segment, and it is the value the
        /// IEntityIdSpecificDto&lt;int&gt; interface exposes; the note to delete is named only by
        /// NoteId.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true), ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        [DataMember(Name = "IsSequentialRequest"), ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
