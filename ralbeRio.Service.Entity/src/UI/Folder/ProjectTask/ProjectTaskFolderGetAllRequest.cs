/*
 * Describes the GET request that lists every project-task folder in one project. ProjectId is the
 * only input and comes from the path. The reply type named through IReturn is the same
 * ResponseFolderCollection used by the defect folder list request.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders", "GET", Summary = "Returns the list of folders of the ProjectTasks", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTask that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFolderGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFolderCollection>
    {
        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project")]
        public int ProjectId
        {
            // ProjectId defaults to 0 when nothing is bound, since the property is a plain int.
            get;
            set;
        }
    }
}
