/*
 * Describes the POST request that creates one link from a requirement to another item. ProjectId
 * and Id come from the route; LinkedEntityCode, LinkedEntityId and LinkType describe the target
 * and kind of link, and the reply type is LinkedItemResponse.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;


namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    /// <summary>
    /// Same path as the GET for this requirement's links; the POST verb selects this DTO instead.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems",
        "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<LinkedItemResponse>, ISequentialDto
    {
        /// <summary>
        /// Documented through the System.ComponentModel Description attribute rather than
        /// ApiMember; it has no route placeholder, so it is not bound from the path.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkedEntityCode), Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// An int, so when no value is set it holds 0 rather than null.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkedEntityId), Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

        /// <summary>
        /// A string with no IsRequired flag; it stays null when no value is set.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkType)]
        public string LinkType { get; set; }

        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Optional query flag; defaults to false.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }
    }
}
