/*
 * Binds the bulk copy contract to POST /ui/projects/{ProjectId}/lists/{ListManagerId}/bulkcopy for
 * the List entity code. ServiceStack fills ProjectId and ListManagerId from the path. The ids,
 * rules and folder flag come from the request.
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
    [ServiceStack.ServiceHost.Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/bulkcopy", Summary = "Clones multiple lists", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListBulkCopyRequest : BulkCopyBaseRequest, IListManagerIdDto
    {
        /// <summary>
        /// The name must match the {ListManagerId} route placeholder, or path binding leaves it at
        /// zero.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
