namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The request to get values for group by
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSchedule)]
    public class TestScheduleGroupingValuesGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// Gets or sets the Id of the project to get grouping values for
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the name of the first field to group by
        /// </summary>
        [DataMember(Name = "FieldName1")]
        [ApiMember(Name = "FieldName1", Description = "The name of the first field for grouping", ParameterType = "query")]
        public string FieldName1 { get; set; }

        /// <summary>
        /// Gets or sets the value of the first field to group by
        /// </summary>
        [DataMember(Name = "FieldValue1")]
        [ApiMember(Name = "FieldValue1", Description = "The value of the first field for grouping", ParameterType = "query")]
        public string FieldValue1 { get; set; }

        /// <summary>
        /// Gets or sets the name of the second field to group by
        /// </summary>
        [DataMember(Name = "FieldName2")]
        [ApiMember(Name = "FieldName2", Description = "The name of the second field for grouping", ParameterType = "query")]
        public string FieldName2 { get; set; }

        /// <summary>
        /// Gets or sets the value of the second field to group by
        /// </summary>
        [DataMember(Name = "FieldValue2")]
        [ApiMember(Name = "FieldValue2", Description = "The value of the second field for grouping", ParameterType = "query")]
        public string FieldValue2 { get; set; }

        /// <summary>
        /// Gets or sets the name of the third field to group by
        /// </summary>
        [DataMember(Name = "FieldName3")]
        [ApiMember(Name = "FieldName3", Description = "The name of the third field for grouping", ParameterType = "query")]
        public string FieldName3 { get; set; }

        /// <summary>
        /// Gets or sets the value of the third field to group by
        /// </summary>
        [DataMember(Name = "FieldValue3")]
        [ApiMember(Name = "FieldValue3", Description = "The value of the third field for grouping", ParameterType = "query")]
        public string FieldValue3 { get; set; }

        /// <summary>
        /// Gets or sets the id of the filter by which to return entities
        /// If provided, the result returned will be the entities that satisfy the filter
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the folder in which the testSchedule resides.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test schedule", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the SearchWhere to search where
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// Gets or sets the SearchWhat to search what
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
