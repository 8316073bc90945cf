/*
 * Holds the three path values of the GET route, which ServiceStack binds by matching {ProjectId},
 * {Id} and {NoteId} to the properties of the same name. IReturn<NoteResponse> tells typed clients
 * that the reply is a single note.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Requirement
{
    using System.ComponentModel;

    using ralbeRio.Service.Entity.Common.Attributes;

    /// <summary>
    /// Reads one requirement note via the "functionalspecs" path segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/notes/{NoteId}", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Requirement)]
    public class RequirementNoteGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>
    {
        /// <summary>
        /// Project scope, which shared code reads through IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the requirement that owns the note. IEntityIdSpecificDto&lt;int&gt; exposes it
        /// under the Requirement entity code set on the class.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Note id within the requirement given by Id.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }
    }
}
