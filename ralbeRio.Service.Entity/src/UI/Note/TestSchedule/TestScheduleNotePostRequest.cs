/*
 * Models the POST call that adds a note to a test schedule and declares NoteResponse as its reply.
 * The project and test schedule ids come from the path, which ends at the notes segment because
 * the new note has no id yet.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.TestSchedule
{
    using System.ComponentModel;

    using ralbeRio.Service.Entity.Common.Attributes;

    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/notes", "POST")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestScheduleNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// The note text is not marked required, so it may be null.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description { get; set; }
        

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// This query flag is optional; leaving it out keeps the bool at false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
