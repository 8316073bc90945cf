using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFolderPatchRequest

    /// <summary>
    /// Represents a request to update a folder by ID.
    /// Note that the update must not cause a cycle in the hierarchy and that the specified parent folder must have not be the same as the current parent folder.
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders/{Id}", "PATCH")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFolderPatchRequest : IRequestDto, IReturnVoid, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        
        /// <summary>
        /// Gets or sets the folder name
        /// </summary>
        [DataMember(Name = "FolderName")]
        [Description("The name of the folder")]
        public string FolderName { get; set; }

        /// <summary>
        /// Gets or sets the folder description
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the reference to the parent folder
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Specifies whether the folder is enabled (active)
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the folder is enabled (active)")]
        public bool? IsActive{get;set;}

        /// <summary>
        /// The ID of the project
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]        
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the Id of the folder to update
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the folder to update", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id {get;set;}
    }

    #endregion TestFolderPatchRequest
}
