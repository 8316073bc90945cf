/*
 * Requests the recently created defects of one project through GET on the project's
 * bugs/recentcreated path, tagged with the Defect entity code and declaring a
 * ResponseRecentItemCollection from the Recent namespace as its reply.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Recent;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.RecentCreated.Defect
{
    [DataContract]
	[Api]
	[Route("/ui/projects/{ProjectId}/bugs/recentcreated", "GET", Summary = "Returns a list of recent defects", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
	{
		#region Properties
        /// <summary>
        /// Required path segment; an int left unbound reads as 0.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
		#endregion
	}
}
