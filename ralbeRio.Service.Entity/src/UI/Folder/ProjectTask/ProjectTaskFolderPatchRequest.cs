using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    /// <summary>
    /// Updates the specified fields of an folders
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders/{Id}", "PATCH", Summary = "Updates the specified fields of an folders", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTask that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFolderPatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        /// <summary>
        /// Friendly name of the folder
        /// </summary>
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName
        {
            // In a PATCH, fields left null are meant to stay unchanged, so a null FolderName does
            // not clear the name.
            get;
            set;
        }

        /// <summary>
        /// The description of the folder
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// The Id of the parent folder (0 for entities that do not support folder structures or for root folders)
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int? ParentId
        {
            // ParentId is nullable so the handler can tell "not sent" (null) apart from "move to
            // root" (0).
            get;
            set;
        }

        /// <summary>
        /// Whether the folder is active
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the folder is enabled (active)")]
        public bool? IsActive
        {
            // IsActive is nullable, so leaving it out keeps the current state and does not
            // deactivate the folder.
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The ID of the project")]
        public int ProjectId
        {
            // ProjectId and Id both come from the route, and together they identify the folder
            // being updated.
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the folder
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path", Description = "The ID of the folder to update")]
        public int Id
        {
            // Id fulfils IEntityIdSpecificDto<int>, so renaming it or changing its type breaks
            // that interface contract.
            get;
            set;
        }
    }
}
