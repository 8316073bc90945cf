using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestHost
{
    /// <summary>
    /// DTO for deleting test host's linked items.
    /// </summary>
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/linkeditems/{LinkId}", Verbs = "DELETE", Summary = "Deletes the link by Id",
        Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        /// <summary>
        /// Id of the project to which the test host belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test host belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the test host to link
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test host whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The ID of the link to delete
        /// </summary>
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

        /// <summary>
        /// Sequential flag for ISequentialDto, read from the query string. A DELETE here carries no
        /// body, so LinkId comes from the route path and the test host from Id, both required; this
        /// flag is optional and defaults to false when absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
