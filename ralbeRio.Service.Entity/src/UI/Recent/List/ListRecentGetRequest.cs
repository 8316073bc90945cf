/*
 * Declares the GET request for recent list items under one list manager in a project, answered
 * with a ResponseRecentItemCollection and tagged with the ListItem entity code; both of its IDs
 * come from path segments of the route.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.List
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/recent", "GET", Summary = "Returns a list of recent Lists", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListItem)]
    public class ListRecentGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the first path segment, {ProjectId}.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Bound from the {ListManagerId} segment and exposed through the IListManagerIdDto
        /// interface, which none of the other recent requests here implement.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the List manager", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
        #endregion
    }

    #endregion
}
