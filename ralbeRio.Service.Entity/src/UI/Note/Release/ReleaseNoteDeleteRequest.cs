/*
 * Binds the DELETE call that removes one note from a release: project, release and note ids come
 * from the URL path, and an optional sequencing flag comes from the query string. For DELETE
 * /ui/projects/5/releases/12/notes/3?IsSequentialRequest=true the properties become 5, 12, 3 and
 * true.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Release
{
    using System.ComponentModel;

    using ralbeRio.Service.Entity.Common.Attributes;

    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/notes/{NoteId}", "DELETE")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseNoteDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        /// <summary>
        /// This flag is optional and is not part of the path. When the query string leaves it out,
        /// the bool keeps its default of false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
