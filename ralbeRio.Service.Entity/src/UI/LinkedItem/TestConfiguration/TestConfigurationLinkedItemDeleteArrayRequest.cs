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
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/linkeditems/removebatch", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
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
        /// The Ids of the linked items to delete
        /// </summary>
        [DataMember(Name = "LinkIds", IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Same contract as the test host batch removal: the route is POST rather than DELETE so
        /// that the LinkIds array can travel in the body, and this sequential flag stays in the
        /// query string. It defaults to false when the caller omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
