/*
 * Handles creating several links for a test host in one call. A POST to
 * /ui/projects/{ProjectId}/testhosts/{Id}/linkeditems/batch binds ProjectId and Id from the path,
 * IsSequentialRequest from the query string and Items from the body. The single-link post carries
 * one LinkedEntityCode and LinkedEntityId as top-level fields, but here the links come as an array
 * of LinkedItemPostBody. The declared reply is still one LinkedItemResponse.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestHost
{
    /// <summary>
    /// DTO for creating test host's linked items.
    /// </summary>
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/linkeditems/batch", Verbs = "POST",
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The test host with the specified ID must exist. The authenticating user must have the Update privilege for the TestHosts to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemPostArrayRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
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
        /// Query-string flag that is not required, so it stays false unless the caller sets it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Not marked required, so a body without Items leaves this null. It also has no ApiMember
        /// attribute, unlike the path and query members.
        /// </summary>
        [DataMember(Name = "Items")]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
