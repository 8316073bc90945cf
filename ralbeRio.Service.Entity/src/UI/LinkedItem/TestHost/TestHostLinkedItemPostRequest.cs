using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestHost
{
    /// <summary>
    /// DTO for creating test host's linked items.
    /// </summary>
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/linkeditems", Verbs = "POST",
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemPostRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
    {
        /// <summary>
        /// The type of the item (Defect, Release and so on), to which the link belongs
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// The identifier of the entity (item), to which the link belongs
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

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
        /// Optional sequential flag for ISequentialDto, read from the query string; it is false
        /// when the caller omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// The kind of link to create, sent as free text in the body. It has neither ApiMember nor
        /// Description, so it does not show in the generated API docs, unlike LinkedEntityCode and
        /// LinkedEntityId above, which are documented with Description only.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }
    }
}
