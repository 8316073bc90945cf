/*
 * Describes a POST that asks for the test configuration folder structure matching a full folder
 * name within one project, answered with a ComboboxResponse.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.TestConfiguration
{
    /// <summary>
    /// Only the testconfigurations route segment and the TestConfiguration entity code set it apart
    /// from the release and requirement versions.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/folders/structurebyname", "POST", Summary = "Returns the structure of folders by FullFolderName")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationFoldersStructureByNamePostRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// FullFolderName carries no required flag, so the DTO may hold null.
        /// </summary>
        [DataMember(Name = "FullFolderName")]
        [Description("FullFolderName")]
        public string FullFolderName { get; set; }
    }

}
