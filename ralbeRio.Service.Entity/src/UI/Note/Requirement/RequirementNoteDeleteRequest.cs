/*
 * Carries the DELETE call that removes one note from a requirement. The route segment is
 * functionalspecs, not requirements, so clients must use that spelling. ProjectId, Id and NoteId
 * come from the path placeholders with matching names, and IsSequentialRequest comes from the
 * query string.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Requirement
{
    using System.ComponentModel;

    using ralbeRio.Service.Entity.Common.Attributes;

    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/notes/{NoteId}", "DELETE")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Requirement)]
    public class RequirementNoteDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Holds the requirement's id, taken from the segment after functionalspecs. NoteId then
        /// picks the note within that requirement.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
