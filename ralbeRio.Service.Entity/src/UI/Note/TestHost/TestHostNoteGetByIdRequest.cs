/*
 * Binds the GET call for a single note on a test host and declares NoteResponse as its reply. It
 * shares its URL pattern with the test host note DELETE call and is told apart only by the HTTP
 * verb. It carries no sequencing flag.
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
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/notes/{NoteId}", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestHost)]
    public class TestHostNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The extra path segment filled here separates this route from the note list route.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }
    }
}
