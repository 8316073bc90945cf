/*
 * Declares the GET request for recent project tasks, routed from
 * /ui/projects/{ProjectId}/projecttasks/recent and typed through IReturn to yield a
 * ResponseRecentItemCollection, so ServiceStack clients deserialize the reply into that shape.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.ProjectTask
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/recent", "GET", Summary = "Returns a list of recent ProjectTasks", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Taken from the {ProjectId} path segment and marked required in both the data contract
        /// and the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
