/*
 * Describes the DELETE request that removes one link from one requirement. All three identifiers,
 * ProjectId, Id and LinkId, are filled from the route, so a call names the project, the
 * requirement and the link purely by URL.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;


namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    /// <summary>
    /// The route has the same functionalspecs/{Id}/linkeditems prefix as the GET and POST routes
    /// and is told apart from them by the DELETE verb and the extra {LinkId} segment.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems/{LinkId}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from the {LinkId} route segment; since it is an int, a non-numeric segment cannot
        /// fill it.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.LinkId, IsRequired = true)]
        public int LinkId { get; set; }

        /// <summary>
        /// Optional query flag; defaults to false when absent.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }
    }
}
