/*
 * Requests all notes of one requirement. The GET route carries only {ProjectId} and {Id}, which
 * bind by name to the two properties. IReturn<ResponseNoteCollection> gives typed clients a
 * collection reply instead of the single NoteResponse used by the by-id request.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Requirement
{
    using System.ComponentModel;
    using ralbeRio.Service.Entity.Common.Attributes;

    /// <summary>
    /// Lists a requirement's notes as a ResponseNoteCollection.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/notes", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Requirement)]
    public class RequirementNoteGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseNoteCollection>
    {
        /// <summary>
        /// Project from the first route segment, which shared code reads through
        /// IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Requirement id from the route.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
