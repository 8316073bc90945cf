/*
 * Describes the GET request that feeds the folder-name combobox used when editing project tasks,
 * and it returns a ComboboxResponse. ProjectId is bound from the path, while Filter and
 * ShowInactive arrive as query parameters.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    /// <summary>
    ///  Lists folders of the project's task
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/editfields/FolderName/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFoldersFolderNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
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
            // Filter is a free-form string that this DTO carries without parsing, and it is null
            // when the query omits it.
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
            // The project-task folder combobox request has a nullable ShowInactive, but this one
            // is a plain bool. An omitted query value therefore reads as false rather than null.
            get;
            set;
        }
    }
}
