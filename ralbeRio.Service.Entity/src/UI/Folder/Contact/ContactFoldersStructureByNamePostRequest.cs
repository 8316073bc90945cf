/*
 * Asks for the contact folder structure matching a full folder name. ProjectId comes from the path
 * and FullFolderName from the POST body, and the reply is a ComboboxResponse, the same reply type
 * as the combobox GET.
 */
namespace ralbeRio.Service.Entity.UI.Folder.Contact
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
    [Route("/ui/projects/{ProjectId}/contacts/folders/structurebyname", "POST", Summary = "Returns the structure of folders by FullFolderName")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactFoldersStructureByNamePostRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Not required by the contract, so a body without it leaves the property null.
        /// </summary>
        [DataMember(Name = "FullFolderName")]
        [Description("FullFolderName")]
        public string FullFolderName { get; set; }
    }
}
