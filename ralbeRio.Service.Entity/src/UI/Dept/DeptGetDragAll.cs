namespace ralbeRio.Service.Entity.UI.Dept
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    using ZALNETIA.Common.Domain;

    using System.Collections.Generic;
    /// <summary>
    ///     The dept get all.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/depts/getall", "POST")]
    public class DeptGetDragAll : IReturn<DeptResponseCollection>, IRequestAll, IRelatedTo<Dept>
    {
		/// <summary>
        /// Gets or sets an offset for paginating the output.
        /// </summary>
        [DataMember(Name = "Offset")]
		[ApiMember(Name="Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Gets or sets a limit for paginating the output.
        /// </summary>
        [DataMember(Name = "Limit")]
		[ApiMember(Name="Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Gets or sets a flag denoting whether column sizes, custom grouping,
        /// sorting and custom filter status should be saved in the user settings for future sessions.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
		[ApiMember(Name="SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        ///     Gets or sets the grouping field 1.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
		[ApiMember(Name="GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        /// <summary>
        ///     Gets or sets the grouping value 1.
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
		[ApiMember(Name="GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        ///     Gets or sets the grouping field 2.
        /// </summary>
        [DataMember(Name = "GroupingField2")]
		[ApiMember(Name="GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        /// <summary>
        ///     Gets or sets the grouping value 2.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
		[ApiMember(Name="GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        ///     Gets or sets the grouping field 3.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
		[ApiMember(Name="GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        /// <summary>
        ///     Gets or sets the grouping value 3.
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
		[ApiMember(Name="GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        ///     Gets or sets the filter.
        /// </summary>
        [DataMember(Name = "Filter")]
		[ApiMember(Name="Filter", ParameterType = "query")]
        public string Filter { get; set; }
        /// <summary>
        /// Gets or sets the filter identifier.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        ///     Gets or sets the search where.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
		[ApiMember(Name="SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        ///     Gets or sets the search what.
        /// </summary>
        [DataMember(Name = "SearchWhat")]
		[ApiMember(Name="SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        ///     Gets or sets the sorting.
        /// </summary>
        [DataMember(Name = "Sorting")]
		[ApiMember(Name="Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        ///     Gets or sets the output format.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
		[ApiMember(Name="OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }
    }
}
