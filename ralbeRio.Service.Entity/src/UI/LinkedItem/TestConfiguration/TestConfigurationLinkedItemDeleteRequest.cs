/*
 * Handles deleting one link from a test configuration. A DELETE to
 * /ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems/{LinkId} is bound to this type:
 * ProjectId, Id and LinkId come from the path, and IsSequentialRequest comes from the query
 * string. The class is tagged with the TestConfiguration entity code. Because it implements the
 * project, entity-id and sequential interfaces, it can be handled through any of them as well as
 * by its concrete type. IReturnVoid declares that no typed response body comes back.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// DTO for deleting test configuration's linked items.
    /// </summary>
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems/{LinkId}", Verbs = "DELETE", Summary = "Deletes the link by Id",
        Notes = "The project with the specified ID must exist. The test configuration with the specified ID must exist. The authenticating user must have the Update privilege for the TestConfigurations to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        /// <summary>
        /// Id of the project to which the test configuration belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test configuration belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the test configuration to link
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test configuration whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The ID of the link to delete
        /// </summary>
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

        /// <summary>
        /// Bound from the query string rather than the route, so a caller adds it as
        /// ?IsSequentialRequest=true. It is not marked required, so when it is left out it keeps
        /// the bool default of false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
