/*
 * Declares the GET request for list quick-edit settings, addressed only by the project and list
 * manager path segments with no query inputs. The IReturn marker types its reply as
 * ListingConfigResponse, not the editor response.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.List
{
    /// <summary>
    /// Returns ListingConfigResponse, matching the other quick-edit requests rather than the editor
    /// ones.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]
    public class ListFastEditConfigGetRequest : IReturn<ListingConfigResponse>, IRequestDto, IProjectSpecificDto, IListManagerIdDto
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Filled from the {ListManagerId} segment. As a plain int it has no absent state once the
        /// route has matched.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
