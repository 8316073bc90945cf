/*
 * Requests recently created items of one list manager inside one project, with both Ids taken from
 * the URL path. It is tagged with the List entity code and declares the same
 * ResponseRecentItemCollection reply type as the defect request.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Recent;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.RecentCreated.List
{
    [DataContract]
	[Api]
	[Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/recentcreated", "GET", Summary = "Returns a list of recent Lists", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Lists.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseRecentItemCollection>
	{
		#region Properties
        /// <summary>
        /// Both path Ids are marked required in the contract and in the docs; ProjectId comes from
        /// the segment after projects and ListManagerId from the segment after lists.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the List manager", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
		#endregion
	}
}
