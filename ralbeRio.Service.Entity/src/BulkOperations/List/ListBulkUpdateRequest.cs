/*
 * Binds the bulk update contract to POST /ui/projects/{ProjectId}/lists/{ListManagerId}/bulkupdate
 * for the List entity code. The list manager id from the path is added to the inherited project,
 * ids, rules and folder flag.
 */
using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.List
{
    [DataContract]
    [Api(Description = "ListBulkOperations service")]
    [ServiceStack.ServiceHost.Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/bulkupdate", Summary = "Updates multiple lists", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListBulkUpdateRequest : BulkUpdateBaseRequest, IListManagerIdDto
    {
        /// <summary>
        /// Path binding relies on this name matching the {ListManagerId} route segment.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
