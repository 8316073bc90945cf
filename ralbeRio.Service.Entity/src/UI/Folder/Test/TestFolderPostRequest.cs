using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Folder;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFolderPostRequest

    /// <summary>
    /// Represents a request to create a folder underneath an existing one (by ID)
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders", "POST")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFolderPostRequest : IRequestDto, IReturnVoid, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the reference to the parent folder
        /// </summary>
        [DataMember(Name = "ParentId")]
        [Description("The ID of the parent folder")]
        public int ParentId { get; set; }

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
        /// Gets or sets the ProjectId of the test belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]        
        public int ProjectId { get; set; }
        
    }

    #endregion TestFolderPostRequest
}
