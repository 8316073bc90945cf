/*
 * ServiceStack request DTO for GET /ui/projects/listing/config that returns a
 * ListingConfigResponse and carries the project entity-code tag. All three of its inputs are
 * optional query-string values. Through ISearchDto and IFilterIdDto, code written against those
 * interfaces can read the search pair and the filter id without knowing this concrete type.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Config
{
    [DataContract]
    [Route("/ui/projects/listing/config", "GET")]
    [Api("... related to projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectListingConfigGetRequest : IRequestDto, IReturn<ListingConfigResponse>, ISearchDto, IFilterIdDto
    {
        /// <summary>
        /// Nullable, so an omitted FilterId stays null and stays distinct from an explicit 0.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }
        /// <summary>
        /// SearchWhere and SearchWhat are plain strings with no validation in this type; either one
        /// arrives null when left out of the query.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
