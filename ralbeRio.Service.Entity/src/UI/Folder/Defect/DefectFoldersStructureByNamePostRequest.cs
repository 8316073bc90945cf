/*
 * Defect counterpart of the contact structure-by-name request. It has the same shape and reply
 * type but is routed under bugs instead of contacts and tagged with the Defect entity code.
 */
namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders/structurebyname", "POST", Summary = "Returns the structure of folders by FullFolderName")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFoldersStructureByNamePostRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Read from the POST body and not required by the contract, so it may arrive null.
        /// </summary>
        [DataMember(Name = "FullFolderName")]
        [Description("FullFolderName")]
        public string FullFolderName { get; set; }
    }
}
