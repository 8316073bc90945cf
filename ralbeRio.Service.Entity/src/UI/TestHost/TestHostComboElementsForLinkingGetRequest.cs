/*
 * Describes the GET request that fetches a project's test hosts as combo elements for linking and
 * replies with an ElementsForLinkingResponseCollection. Only ProjectId comes from the route. The
 * closed-host flag, the search text and the optional folder are read from the query string.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestHost
{
    [DataContract]
    [Api(Description = "TestHost service")]
    [Route(
        "/ui/projects/{ProjectId}/testhosts/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostComboElementsForLinkingGetRequest : IRequestComboForLinking, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.TestHost>, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the test's hosts belongs",
        ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// DontShowClosed is a plain bool, so a missing query parameter leaves it false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed",
        Description = "Specifies whether the test's hosts are closed",
        ParameterType = "query")]
        public bool DontShowClosed { get; set; }

        /// <summary>
        /// Search may be null or empty when the caller sends no expression.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "The search expression to apply to the returned list",
        ParameterType = "query")]
        public string Search { get; set; }

        /// <summary>
        /// FolderId is nullable, so leaving it out can be told apart from sending zero.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? FolderId { get; set; }
    }

}
