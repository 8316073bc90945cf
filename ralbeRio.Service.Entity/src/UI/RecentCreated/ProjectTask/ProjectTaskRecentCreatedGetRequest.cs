/*
 * Declares the GET request for recently created project tasks at
 * /ui/projects/{ProjectId}/projecttasks/recentcreated; it reuses the response collection from the
 * UI.Recent namespace, so recent and recent-created replies share one shape.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.ProjectTask
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/recentcreated", "GET", Summary = "Returns a list of recent ProjectTasks", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} segment and marked required in both the data contract and the
        /// API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
