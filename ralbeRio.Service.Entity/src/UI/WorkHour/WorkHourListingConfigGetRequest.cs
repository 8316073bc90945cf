/*
 * Describes the GET request that fetches the work hour listing setup for one project, and declares
 * that it returns a ListingConfigResponse. ServiceStack fills ProjectId from the route path and
 * EntityCode from the query string.
 */
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <summary>
    /// Listing setup for work hours; it takes only ProjectId and EntityCode, with no user member as
    /// in the posting config.
    /// </summary>
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/listing/config", "GET",
         Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourListingConfigGetRequest : IRequestDto, IProjectSpecificDto,
        IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Taken from the {ProjectId} route segment, and exposed through IProjectSpecificDto for
        /// project scoping.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the WorkHour belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The EntityCodeSpecificRequest attribute fixes the WorkHour code, but this query value is
        /// separate from it, and nothing in this class checks that the two match.
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }
    }
}
