/*
 * Requests an edit to one requirement note. The PATCH route binds {ProjectId}, {Id} and {NoteId}
 * by name to the path properties, Description comes from the body and IsSequentialRequest comes
 * from the query string. The edited note comes back as NoteResponse through IReturn. The
 * interfaces expose the project, the requirement id and the sequential flag to shared handling
 * code.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Note.Requirement
{
    using System.ComponentModel;

    using ralbeRio.Service.Entity.Common.Attributes;

    /// <summary>
    /// Edits one requirement note; path uses "functionalspecs" while the entity code is
    /// Requirement.
    /// </summary>
    [DataContract]
    [Api(Description = "Note service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/notes/{NoteId}", "PATCH")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Requirement)]
    public class RequirementNotePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<NoteResponse>, ISequentialDto
    {
        /// <summary>
        /// Optional; null when omitted.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The note’s contents")]
        public string Description { get; set; }
        

        /// <summary>
        /// Project scope, which shared code reads through IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the requirement that owns the note, exposed through
        /// IEntityIdSpecificDto&lt;int&gt;.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Selects which note under the requirement in Id is edited.
        /// </summary>
        [DataMember(Name = "NoteId", IsRequired = true)]
        [ApiMember(Name = "NoteId", ParameterType = "path", IsRequired = true)]
        public int NoteId { get; set; }

        /// <summary>
        /// Defaults to false when absent from the query string.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
