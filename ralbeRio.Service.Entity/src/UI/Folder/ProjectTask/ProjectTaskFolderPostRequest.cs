using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    /// <summary>
    /// Creates a project task folder and returns no body. ParentId 0 places the folder at the root.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders", "POST", Summary = "Creates a new folder", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTasks for which the folder will be added")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFolderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Id of the parent folder (0 for entities that do not support folder structures or for root folders)
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int ParentId
        {
            // ParentId is a non-nullable int, so a missing value deserializes to 0 and the folder
            // is created at the root.
            get;
            set;
        }

        /// <summary>
        /// Name of the folder
        /// </summary>
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName
        {
            // FolderName has no validation attribute here, so checks for empty or duplicate names
            // belong to the handler.
            get;
            set;
        }

        /// <summary>
        /// Description of the folder
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        public int ProjectId
        {
            // ProjectId comes from the route path, which takes precedence over any ProjectId value
            // sent in the body.
            get;
            set;
        }
    }
}
