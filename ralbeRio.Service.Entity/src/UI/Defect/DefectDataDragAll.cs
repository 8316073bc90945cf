namespace ralbeRio.Service.Entity.UI.Defect
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ServiceStack.ServiceHost;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    using System.ComponentModel;

    /// <summary>
    /// The defect data drag all.
    /// </summary>
    [DataContract]
    [Api( Description = "Defect service")]  
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [Route("/ui/projects/{ProjectId}/bugs/getall", "POST", Summary = "Returns the list of bugs", Notes= "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    public class DefectDataDragAll : IProjectSpecificDto, IRequestAll, IFolderIdDto, IReleaseDto, IReleaseIdDto, IReturn<ResponseBugsCollection>, IShowInactiveDto, IRelatedTo<ZALNETIA.Common.Domain.Defect>, IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Gets or sets the <see cref="DefectDataDragAll.ProjectId">project id</see>. Id of the project the defect belongs to.
        /// </summary>       
        [DataMember(Name = "ProjectId",  IsRequired = true)]
		[ApiMember(Name="ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired=true)]
        public int ProjectId { get; set; }
		/// <summary>
		/// Gets or sets an offset for paginating the output.
		/// </summary>
		[DataMember(Name = "Offset")] 
		[ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }
        /// <summary>
        /// Gets or sets a limit for paginating the output.
        /// </summary>
        [DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }
		/// <summary>
		/// Gets or sets a flag denoting whether column sizes, custom grouping,
		/// sorting and custom filter status should be saved in the user settings for future sessions.
		/// </summary>
		[DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
		/// <summary>Gets or sets the filter.</summary>
		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }
        /// <summary>Gets or sets the filter identifier.</summary> 
        [DataMember(Name = "FilterId")]
		[ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }
		/// <summary>The FolderId</summary>
		[DataMember(Name = "FolderId")]
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
		public int? FolderId { get; set; }
		/// <summary>The ReleaseId</summary>
        [DataMember(Name = "ReleaseId")]
		[ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }
        /// <summary>The ReleaseType</summary>
        [DataMember(Name = "ReleaseType")]
		[ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }
		/// <summary>Gets or sets the SearchWhere.</summary>
		[DataMember(Name = "SearchWhere")]
		[ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
		public string SearchWhere { get; set; }
		/// <summary>Gets or sets the SearchWhat.</summary>
		[DataMember(Name = "SearchWhat")]
		[ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
		public string SearchWhat { get; set; }
		/// <summary>Gets or sets the OutputFormat.</summary>
		[DataMember(Name = "OutputFormat")]
		[ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
		public string OutputFormat { get; set; }
		/// <summary>Gets or sets the Sorting.</summary>
		[DataMember(Name = "Sorting")]
		[ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
		public List<string> Sorting { get; set; }
		/// <summary>Gets or sets the ShowInactive.</summary>
		[DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
		public bool? ShowInactive { get; set; }

        // grouping
        /// <summary>
        ///     Gets or sets the grouping field 1.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
		[ApiMember(Name="GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1 { get; set; }
        /// <summary>
        ///     Gets or sets the grouping value 1.
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
		[ApiMember(Name="GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1 { get; set; }
        /// <summary>
        ///     Gets or sets the grouping field 2.
        /// </summary>
        [DataMember(Name = "GroupingField2")]
		[ApiMember(Name="GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2 { get; set; }
        /// <summary>
        ///     Gets or sets the grouping value 2.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
		[ApiMember(Name="GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }
        /// <summary>
        ///     Gets or sets the grouping field 3.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
		[ApiMember(Name="GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }
        /// <summary>
        ///     Gets or sets the grouping value 3.
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
		[ApiMember(Name="GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

	    [DataMember(Name = "IncludeLinkedItems")]
		[ApiMember(Name="IncludeLinkedItems", ParameterType = "query")]
		public bool IncludeLinkedItems { get; set; }
    }
}
