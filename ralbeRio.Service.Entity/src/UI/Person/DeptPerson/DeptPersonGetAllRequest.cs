namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Получить всех сотрудников (отдела)
    /// </summary>
    [DataContract]
    [Api]
    [Route(path: "/ui/persons", verbs: "GET", Summary = "Get all persons from current department")]
    [EntityCodeSpecificRequest(entityCode: EntityCode.Person)]
    public class DeptPersonGetAllRequest :
        IReturn<CollectionResponseBase<DeptPersonResponseSingle>>, IRequestAll, IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto,
        ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<DeptPerson>
    {
        /// <inheritdoc />
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }
    }
}
