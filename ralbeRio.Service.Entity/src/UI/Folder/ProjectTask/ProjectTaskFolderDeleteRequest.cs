/*
 * Describes the DELETE request that removes one project-task folder, with the project and folder
 * IDs bound from the path segments of the route. It has the same two properties and contract names
 * as the defect folder delete request. Only the route segment and the entity code given to
 * EntityCodeSpecificRequest differ.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    /// <summary>
    /// A PATCH on this same template updates the folder instead, and the verb alone picks which DTO
    /// is bound.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders/{Id}", "DELETE", Summary = "Delete folder by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTask that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFolderDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project")]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the folder
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path", Description = "The ID of the folder to delete")]
        public int Id
        {
            get;
            set;
        }
    }
}
