using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFoldersStructureByNamePostRequest

    /// <summary>
    /// Represents a request to get the structure of folders by the full folder name
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders/structurebyname", "POST", Summary = "Returns the structure of folders by FullFolderName")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFoldersStructureByNamePostRequest : IRequestDto, IReturn<ComboboxResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the project
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Full folder name
        /// </summary>
        [DataMember(Name = "FullFolderName")]
        [Description("FullFolderName")]
        public string FullFolderName { get; set; }
    }

    #endregion TestFoldersStructureByNamePostRequest
}
