using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// DefectDataGetRequest
    /// </summary>
    [DataContract]
    [Api(Description = "Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs", "GET",
        Summary = "Returns the list of bugs",
        Notes = "The project with the specified ID must exist. " +
                "The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectDataGetRequest : IProjectSpecificDto, IRequestAll, IRequestDto, IGroupingDto,
        IReturn<ResponseBugsCollection>, IFilterDto, IFilterIdDto, IFolderIdDto, IReleaseDto,
        IReleaseIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.Defect>, IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Id of the project the defect belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to",
            ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The number of entries to skip before return
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return",
            ParameterType = "query")]
        [DataMember(Name = "Offset")]
        public int? Offset { get; set; }

        /// <summary>
        /// The maximum number of entries to return
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return",
            ParameterType = "query")]
        [DataMember(Name = "Limit")]
        public int? Limit { get; set; }

        /// <summary>
        /// Save selected filter
        /// </summary>
        [ApiMember(Name = "SaveSettings",
            ParameterType = "query")]
        [DataMember(Name = "SaveSettings")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Filters description
        /// </summary>
        [ApiMember(Name = "Filter", Description = "Filters description",
            ParameterType = "query")]
        [DataMember(Name = "Filter")]
        public string Filter { get; set; }

        /// <summary>
        /// Filter id
        /// </summary>
        [ApiMember(Name = "FilterId",
            Description = "Filter id",
            ParameterType = "query")]
        [DataMember(Name = "FilterId")]
        public int? FilterId { get; set; }

        /// <summary>
        /// The ID of the folder containing the defect
        /// </summary>
        [ApiMember(Name = "FolderId",
            Description = "The ID of the folder containing the defect",
            ParameterType = "query")]
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Id of the release the defect belongs to
        /// </summary>
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to",
            ParameterType = "query")]
        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Type of the release the defect belongs to
        /// </summary>
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to",
            ParameterType = "query")]
        [DataMember(Name = "ReleaseType")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Where to search
        /// </summary>
        [ApiMember(Name = "SearchWhere",
            Description = "Where to search",
            ParameterType = "query")]
        [DataMember(Name = "SearchWhere")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// What to search
        /// </summary>
        [ApiMember(Name = "SearchWhat",
            Description = "What to search",
            ParameterType = "query")]
        [DataMember(Name = "SearchWhat")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Specified in that file information must be saved
        /// </summary>
        [ApiMember(Name = "OutputFormat",
            Description = "Specified in that file information must be saved",
            ParameterType = "query")]
        [DataMember(Name = "OutputFormat")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Fields to sort by. Comma-separated
        /// </summary>
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated",
            ParameterType = "query")]
        [DataMember(Name = "Sorting")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Show inactive
        /// </summary>
        [ApiMember(Name = "ShowInactive",
            Description = "Show inactive",
            ParameterType = "query")]
        [DataMember(Name = "ShowInactive")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// First field name for grouping
        /// </summary>
        [ApiMember(Name = "GroupingField1",
            Description = "First field name for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingField1")]
        public string GroupingField1 { get; set; }

        /// <summary>
        /// First value for grouping
        /// </summary>
        [ApiMember(Name = "GroupingValue1",
            Description = "First value for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingValue1")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        /// Second field name for grouping
        /// </summary>
        [ApiMember(Name = "GroupingField2",
            Description = "Second field name for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingField2")]
        public string GroupingField2 { get; set; }

        /// <summary>
        /// Second value for grouping
        /// </summary>
        [ApiMember(Name = "GroupingValue2",
            Description = "Second value for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingValue2")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// Third field name for grouping
        /// </summary>
        [ApiMember(Name = "GroupingField3",
            Description = "Third field name for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingField3")]
        public string GroupingField3 { get; set; }

        /// <summary>
        /// Third value for grouping
        /// </summary>
        [ApiMember(Name = "GroupingValue3",
            Description = "Third value for grouping",
            ParameterType = "query")]
        [DataMember(Name = "GroupingValue3")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Include linked items
        /// </summary>
        [ApiMember(Name = "IncludeLinkedItems",
            ParameterType = "query")]
        [DataMember(Name = "IncludeLinkedItems")]
        public bool IncludeLinkedItems { get; set; }
    }
}
