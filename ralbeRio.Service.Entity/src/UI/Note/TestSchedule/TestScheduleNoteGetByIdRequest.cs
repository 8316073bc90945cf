/*
 * Binds the GET call for a single note on a test schedule and declares NoteResponse as its reply.
 * The three ids come from the path in order: project, test schedule, then note. For example, GET
 * /ui/projects/5/testschedules/8/notes/2 yields ProjectId 5, Id 8 and NoteId 2.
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
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/notes/{NoteId}", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestScheduleNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The extra segment filled here separates this route from the note list route.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }
    }
}
