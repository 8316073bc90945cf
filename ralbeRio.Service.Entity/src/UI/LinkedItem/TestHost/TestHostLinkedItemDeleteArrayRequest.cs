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
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/linkeditems/removebatch", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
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
        /// The Ids of the linked items to delete
        /// </summary>
        [DataMember(Name = "LinkIds", IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Set by the caller when this request is sent as one of a sequence; the flag travels in
        /// the query string even though this route takes a POST body. LinkIds has no ApiMember, so
        /// only the body carries it, and it is marked required in the data contract.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
