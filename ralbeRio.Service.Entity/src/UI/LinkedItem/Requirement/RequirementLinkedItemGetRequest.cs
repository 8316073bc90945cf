/*
 * Describes the GET request that returns the links of one requirement as a
 * ResponseLinkedItemCollection. ProjectId and Id come from the path; Offset, Limit and Filter are
 * optional query values for paging and filtering the collection.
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
    /// Shares its path with the POST and DELETE link routes; the GET verb selects this DTO.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/linkeditems", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Nullable so that an omitted offset stays null and can be told apart from an explicit 0.
        /// </summary>
        [DataMember(Name = DataMemberName.Offset), ApiMember(ParameterType = "query", Name = DataMemberName.Offset)]
        public int? Offset { get; set; }

        /// <summary>
        /// Nullable for the same reason as Offset: null means no limit was given, which differs
        /// from a limit of 0.
        /// </summary>
        [DataMember(Name = DataMemberName.Limit), ApiMember(ParameterType = "query", Name = DataMemberName.Limit)]
        public int? Limit { get; set; }

        /// <summary>
        /// Passed through as raw query text; null when the query omits it.
        /// </summary>
        [DataMember(Name = DataMemberName.Filter), ApiMember(ParameterType = "query", Name = DataMemberName.Filter)]
        public string Filter { get; set; }
    }
}
