/*
 * Binds the GET call for all notes on one test host and declares ResponseNoteCollection as its
 * reply. Only the project and test host ids are bound, both from the path. No NoteId or sequencing
 * flag exists here.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.TestHost
{
    using System.ComponentModel;
    using ralbeRio.Service.Entity.Common.Attributes;

    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/notes", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestHost)]
    public class TestHostNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
