/*
 * Describes the POST request that creates several links on one requirement in a single call.
 * ProjectId and Id come from the route, each entry of Items describes one link to create, and the
 * reply type is LinkedItemResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    /// <summary>
    /// The batch suffix separates this route from the single-link POST on the same prefix.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems/batch", 
        "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemPostArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<LinkedItemResponse>, ISequentialDto
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Optional query flag; it keeps false when not sent.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Unlike the path values, this member is not marked IsRequired and has no route
        /// placeholder, so it comes from outside the path and may be absent.
        /// </summary>
        [DataMember(Name = DataMemberName.Items)]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
