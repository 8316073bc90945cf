/*
 * Lists defect folder names for the FolderName edit-field combobox. ProjectId comes from the path,
 * Filter and ShowInactive from the query string, and the reply is a ComboboxResponse.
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

    /// <summary>
    /// Implements none of the filter-id, folder, release, search or grouping interfaces, so the
    /// request carries only these three parameters.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// A plain bool here, so an omitted value reads as false, whereas the folders combobox
        /// request keeps ShowInactive nullable.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
