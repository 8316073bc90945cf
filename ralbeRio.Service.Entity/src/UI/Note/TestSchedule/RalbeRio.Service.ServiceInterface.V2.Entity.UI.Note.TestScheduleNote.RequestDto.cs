/*
 * Request DTO for removing one note from a test schedule. ServiceStack binds it to DELETE on
 * /ui/projects/{ProjectId}/testschedules/{Id}/notes/{NoteId}, takes the three ids from the path,
 * and tags it with EntityCode.TestSchedule.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Note.TestSchedule
{
    #region DELETE requests
    /// <summary>
    /// No IReturn&lt;T&gt; is declared, so typed clients get no response type for this call.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/notes/{NoteId}", "DELETE")]
    public class TestScheduleNoteDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        [ApiMember(Name = "NoteId", IsRequired = true, ParameterType = "path")]
        [DataMember(Name = "NoteId", IsRequired = true)]
        public int NoteId { get; set; }

        /// <summary>
        /// This optional query flag comes from ISequentialDto and stays false unless the query sets
        /// it.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion

}
