/*
 * Query DTO for GET /ui/persons, answered with a PersonResponseCollection. Every member comes from
 * the query string and none is required. Together they cover paging, grouping, filtering, search,
 * sorting, showing inactive entries, saving settings and output format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain.Security;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Person
{
	/// <summary>
	/// Offset, Limit, FilterId and ShowInactive are nullable, so an omitted parameter stays null
	/// and remains distinct from 0 or false. SaveSettings is a plain bool and reads false when
	/// absent. Grouping uses three numbered field and value pairs, GroupingField1 with
	/// GroupingValue1 and so on up to 3, and any of the six may be null independently. SearchWhere
	/// and SearchWhat travel as two separate strings. Sorting is a list, so it can hold several
	/// sort entries in one request. The domain Person type is fully qualified because the bare name
	/// Person would resolve to this namespace.
	/// </summary>
	[DataContract]
	[Api]
	[Route("/ui/persons", "GET")]
	public class PersonGetAllRequest : IReturn<PersonResponseCollection>, IRequestAll, IRequestDto, IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
	{
		/// <summary>
		/// Offset
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", ParameterType = "query")]
		public int? Offset { get; set; }

		/// <summary>
		/// Limit
		/// </summary>
		[DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", ParameterType = "query")]
		public int? Limit { get; set; }

		/// <summary>
		/// Save settings
		/// </summary>
		[DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
		public bool SaveSettings { get; set; }

		/// <summary>
		/// Grouping field 1
		/// </summary>
		[DataMember(Name = "GroupingField1")]
		[ApiMember(Name = "GroupingField1", ParameterType = "query")]
		public string GroupingField1 { get; set; }

		/// <summary>
		/// Grouping value 1
		/// </summary>
		[DataMember(Name = "GroupingValue1")]
		[ApiMember(Name = "GroupingValue1", ParameterType = "query")]
		public string GroupingValue1 { get; set; }

		/// <summary>
		/// Grouping field 2
		/// </summary>
		[DataMember(Name = "GroupingField2")]
		[ApiMember(Name = "GroupingField2", ParameterType = "query")]
		public string GroupingField2 { get; set; }

		/// <summary>
		/// Grouping value 2
		/// </summary>
		[DataMember(Name = "GroupingValue2")]
		[ApiMember(Name = "GroupingValue2", ParameterType = "query")]
		public string GroupingValue2 { get; set; }

		/// <summary>
		/// Grouping field 3
		/// </summary>
		[DataMember(Name = "GroupingField3")]
		[ApiMember(Name = "GroupingField3", ParameterType = "query")]
		public string GroupingField3 { get; set; }

		/// <summary>
		/// Grouping value 3
		/// </summary>
		[DataMember(Name = "GroupingValue3")]
		[ApiMember(Name = "GroupingValue3", ParameterType = "query")]
		public string GroupingValue3 { get; set; }

		/// <summary>
		/// Filter
		/// </summary>
		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", ParameterType = "query")]
		public string Filter { get; set; }

		/// <summary>
		/// Filter ID
		/// </summary>
		[DataMember(Name = "FilterId")]
		[ApiMember(Name = "FilterId", ParameterType = "query")]
		public int? FilterId { get; set; }

		/// <summary>
		/// Search where
		/// </summary>
		[DataMember(Name = "SearchWhere")]
		[ApiMember(Name = "SearchWhere", ParameterType = "query")]
		public string SearchWhere { get; set; }

		/// <summary>
		/// Search what
		/// </summary>
		[DataMember(Name = "SearchWhat")]
		[ApiMember(Name = "SearchWhat", ParameterType = "query")]
		public string SearchWhat { get; set; }

		/// <summary>
		/// Sorting
		/// </summary>
		[DataMember(Name = "Sorting")]
		[ApiMember(Name = "Sorting", ParameterType = "query")]
		public List<string> Sorting { get; set; }

		/// <summary>
		/// Show inactive
		/// </summary>
		[DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", ParameterType = "query")]
		public bool? ShowInactive { get; set; }

		/// <summary>
		/// Output format
		/// </summary>
		[DataMember(Name = "OutputFormat")]
		[ApiMember(Name = "OutputFormat", ParameterType = "query")]
		public string OutputFormat { get; set; }
    }
}
