/*
 * Describes the POST request that creates one link from a test configuration to another item and
 * declares LinkedItemResponse as its reply. ProjectId and Id are filled from the route;
 * LinkedEntityCode, LinkedEntityId and LinkType name the target and the kind of link and have no
 * route placeholders. It holds the same members as the requirement single-link request, in a
 * different order and with more documentation text.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// Same path as the batch route minus the batch suffix; one link per call here, many through
    /// the batch DTO.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems",
        "POST",
        Summary = "Creates a new link", Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Update privilege for the TestConfigurations to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemPostRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<LinkedItemResponse>
    {
        /// <summary>
        /// Uses the ComponentModel Description attribute instead of ApiMember, so it adds no
        /// parameter entry and has no route placeholder.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkedEntityCode), Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// An int, so an unset value is 0 rather than null.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkedEntityId), Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project to which the test configuration belongs", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} route segment and names the test configuration that will own the new
        /// link.
        /// </summary>
        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, Description = "The ID of the test configuration whose links you want to get", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Optional query flag; it keeps false when omitted.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Declared last but bound like the other non-path members; it is null when no value is
        /// set.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkType)]
        public string LinkType { get; set; }
    }
}
