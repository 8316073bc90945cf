/*
 * Binds the bulk delete contract to POST
 * /ui/projects/{ProjectId}/lists/{ListManagerId}/bulkdelete, tagged with the List entity code.
 * Both route placeholders fill the inherited ProjectId and this ListManagerId. The ids to delete
 * come from the request.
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
    [ServiceStack.ServiceHost.Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/bulkdelete", Summary = "Deletes multiple lists", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListBulkDeleteRequest : BulkDeleteBaseRequest, IListManagerIdDto
    {
        /// <summary>
        /// The name must match the {ListManagerId} placeholder so that the path value is bound to
        /// it.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
