/*
 * Describes the POST request that removes several links from one requirement at once. ProjectId
 * and Id come from the route, LinkIds lists the links to remove, and no response DTO is declared.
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
    /// Requirements are addressed under the functionalspecs path segment, while the attribute uses
    /// the Requirement entity code; both must change together if the entity is remapped.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems/removebatch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// No route placeholder exists for it, so it is not bound from the path.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkIds, IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Optional query flag; left out, it stays false.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }
    }
}
