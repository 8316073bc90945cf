/*
 * Request DTO for GET /ui/projects/{ProjectId}/lists/{ListManagerId}/groupfields, which returns a
 * ResponseGroupByFieldCollection. Both ids come from the URL path, and the class is tagged with
 * EntityCode.ListManager. Because it declares IListManagerIdDto alongside IProjectSpecificDto,
 * code written against those interfaces can read the two ids.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.List
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/groupfields", "GET",
        Summary = "Returns a list of fields of the agile task for group by operation",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseGroupByFieldCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Path-bound, like ProjectId, so the request needs no query string.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
