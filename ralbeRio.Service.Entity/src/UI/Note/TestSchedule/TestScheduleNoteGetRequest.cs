/*
 * Binds the GET call for all notes on one test schedule and declares ResponseNoteCollection as its
 * reply. Only ProjectId and Id are bound, both from the path. Being a read, it carries no
 * sequencing flag.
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
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/notes", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestScheduleNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Holds the test schedule's id, not a note id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
