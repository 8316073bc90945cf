using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFoldersComboboxGetRequest

    /// <summary>
    /// Represents a request to acquire the list of Test folders
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders/combobox", "GET", Summary = "Returns the list of folders of the tests", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the tests that is stored in the folder.")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFoldersComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>, IProjectSpecificDto, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// The ID of the product
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The Id of the project", ParameterType="path", IsRequired=true)]
        [DataMember(Name="ProjectId", IsRequired=true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the filter text used to search the combobox e.g. will only return combobox items that match the filter
        /// </summary>
        [ApiMember(Name="Filter", Description="Filters description", ParameterType="query")]
        [DataMember(Name="Filter")]
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets wether to show inactive folders/defects or not
        /// </summary>
        [ApiMember(Name="ShowInactive", Description="Show inactive", ParameterType="query")]
        [DataMember(Name="ShowInactive")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Filter ID
        /// </summary>
        [ApiMember(Name="FilterId", Description="Filter id", ParameterType="query")]
        [DataMember(Name="FilterId")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Gets or sets the id of the folder
        /// </summary>
        [ApiMember(Name="FolderId", Description="The ID of the folder containing the defect", ParameterType="query")]
        [DataMember(Name="FolderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the id of the release. This release id must exist in the project folders.
        /// By default the release id is null which means that no filter havebeen set against the releases
        /// Releases must exist on the project
        /// </summary>
        [ApiMember(Name="ReleaseId", Description="Id of the release the defect belongs to", ParameterType="query")]
        [DataMember(Name="ReleaseId")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Gets or sets the release type. This release type must exist in the project folders.
        /// By default the release type is null which means that no filter havebeen set againest the release type
        /// </summary>
        [ApiMember(Name="ReleaseType", Description="Type of the release the defect belongs to", ParameterType="query")]
        [DataMember(Name="ReleaseType")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Where to search
        /// </summary>
        [ApiMember(Name="SearchWhere", Description="Where to search", ParameterType="query")]
        [DataMember(Name="SearchWhere")]
        public string SearchWhere{get;set;}

        /// <summary>
        /// What to search
        /// </summary>
        [ApiMember(Name="SearchWhat", Description="What to search", ParameterType="query")]
        [DataMember(Name="SearchWhat")]
        public string SearchWhat{get;set;}

        /// <summary>
        /// The first field name
        /// </summary>
        [ApiMember(Name="GroupingField1", Description="First field name for grouping", ParameterType="query")]
        [DataMember(Name="GroupingField1")]
        public string GroupingField1{get;set;}

        /// <summary>
        /// First value
        /// </summary>
        [ApiMember(Name="GroupingValue1", Description="First value for grouping", ParameterType="query")]
        [DataMember(Name="GroupingValue1")]
        public string GroupingValue1{get;set;}

        /// <summary>
        /// Second field name
        /// </summary>
        [ApiMember(Name="GroupingField2", Description="Second field name for grouping", ParameterType="query")]
        [DataMember(Name="GroupingField2")]
        public string GroupingField2{get;set;}

        /// <summary>
        /// Second value
        /// </summary>
        [ApiMember(Name="GroupingValue2", Description="Second value for grouping", ParameterType="query")]
        [DataMember(Name="GroupingValue2")]
        public string GroupingValue2{get;set;}

        /// <summary>
        /// Third field name
        /// </summary>
        [ApiMember(Name="GroupingField3", Description="Third field name for grouping", ParameterType="query")]
        [DataMember(Name="GroupingField3")]
        public string GroupingField3{get;set;}

        /// <summary>
        /// Third value
        /// </summary>
        [ApiMember(Name="GroupingValue3", Description="Third value for grouping", ParameterType="query")]
        [DataMember(Name="GroupingValue3")]
        public string GroupingValue3{get;set;}
    }

    #endregion TestFoldersComboboxGetRequest
}
