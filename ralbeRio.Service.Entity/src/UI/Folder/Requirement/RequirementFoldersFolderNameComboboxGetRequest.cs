/*
 * Describes the GET that fills the FolderName edit-field combobox for requirements, routed under
 * editfields rather than folders, with ProjectId from the path and Filter and ShowInactive from
 * the query.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Requirement
{
    /// <summary>
    /// Api is given no description here, unlike the other folder requests.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
        /// <summary>
        /// ShowInactive is a plain bool, so an omitted query value binds as false and the request
        /// cannot express an unset value.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
