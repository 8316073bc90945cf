/*
 * Describes the POST request that creates several links on one test configuration in a single
 * call. ProjectId and Id are bound from the route, Items holds one LinkedItemPostBody per link to
 * create, IsSequentialRequest is an optional query flag, and LinkedItemResponse is the declared
 * reply. It carries the same members as the requirement batch request, differing in route, entity
 * code and documentation text.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// The batch suffix separates this route from the single-link POST on
    /// testconfigurations/{Id}/linkeditems.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems/batch",
        "POST",
        Summary = "Creates a new link", Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Update privilege for the TestConfigurations to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemPostArrayRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<LinkedItemResponse>
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment.
        /// </summary>
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project to which the test configuration belongs", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} route segment and names the test configuration that receives the
        /// links.
        /// </summary>
        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, Description = "The ID of the test configuration whose links you want to get", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Optional query flag; false when not sent.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Not marked IsRequired and not in the route, so it may be absent from the request.
        /// </summary>
        [DataMember(Name = DataMemberName.Items)]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
