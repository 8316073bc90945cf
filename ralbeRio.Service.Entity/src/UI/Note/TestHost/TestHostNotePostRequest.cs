/*
 * Models the POST call that adds a note to a test host and declares NoteResponse as its reply. The
 * path supplies the project and test host ids. The route ends at the notes segment because no note
 * id exists yet.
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
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/notes", "POST")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestHost)]
    public class TestHostNotePostRequest : IRequestDto, IProjectSpecificDto, IReturn<NoteResponse>, IEntityIdSpecificDto<int>, ISequentialDto
    {
        /// <summary>
        /// This text lies outside the route, so it comes with the body or query. It stays null if
        /// the client sends none.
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

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
