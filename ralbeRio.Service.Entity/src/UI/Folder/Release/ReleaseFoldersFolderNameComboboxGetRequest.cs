/*
 * Describes the GET request that feeds the folder-name combobox used when editing releases, with
 * ProjectId from the path and Filter and ShowInactive from the query string. It has the same
 * members as the project-task folder-name combobox request. Only the route segment and the entity
 * code differ.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.Folder.Release
{
    /// <summary>
    ///  Lists folders of the release, filtered by different parameters
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Unique identifier of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The Id of the project")]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Filters description
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter
        {
            // Filter is carried as an uninterpreted string and is null when omitted.
            get;
            set;
        }

        /// <summary>
        /// Show inactive
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive
        {
            // ShowInactive is non-nullable here, so an absent value means false. The release
            // folder combobox request keeps it as bool? and can tell an absent value from false.
            get;
            set;
        }
    }
}
