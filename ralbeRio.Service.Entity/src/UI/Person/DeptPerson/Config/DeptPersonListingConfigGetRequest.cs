/*
 * Maps GET on /ui/persons/listing/config, tags it with the Person entity code and replies with
 * ListingConfigResponse. All three parameters come from the query string, and any of them may be
 * omitted, leaving FilterId null and the strings null.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Person.DeptPerson.Config
{
    [DataContract, Api, Route("/ui/persons/listing/config", "GET"),
    EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonListingConfigGetRequest : IRequestDto, ISecurityAdminDto, ISearchDto, IFilterIdDto, IReturn<ListingConfigResponse>
    {
        [DataMember(Name = "FilterId"), ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are separate strings that this type neither pairs nor checks,
        /// so either one can be null on its own.
        /// </summary>
        [DataMember(Name = "SearchWhere"), ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat"), ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
