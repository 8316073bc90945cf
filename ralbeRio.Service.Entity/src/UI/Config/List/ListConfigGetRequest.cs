/*
 * Describes the GET call for a list's listing configuration. The shared fields come from
 * ListingConfigRequestBase, and this class adds only ListManagerId.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.List
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/listing/config", "GET",
       Summary = @"Returns a list of configurations",
       Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]
    public class ListConfigGetRequest : ListingConfigRequestBase
    {
        /// <summary>
        /// Unlike ProjectId, this value travels in the query string, as in ?ListManagerId=7,
        /// because the route has no segment for it.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "query", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
