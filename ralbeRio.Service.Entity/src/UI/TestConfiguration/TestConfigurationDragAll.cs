/*
 * Describes a POST request routed under .../testconfigurations/getall that carries paging,
 * grouping, filtering, searching and sorting options, and IReturn ties it to
 * TestConfigurationResponseCollection. Only ProjectId comes from the path, and every other member
 * is declared as an optional query parameter. Nullable members tell "not given" (null) apart from
 * a given value, while plain bool members fall back to false when absent.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.TestConfiguration
{
	/// <summary>
	/// Dto used to POST a request for dragged test configurations
	/// /ui/projects/1/testconfigurations/getall
	/// </summary>
	[DataContract]
	[Api]
	[Route("/ui/projects/{ProjectId}/testconfigurations/getall", "POST")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

	public class TestConfigurationDragAll : IReturn<TestConfigurationResponseCollection>, IProjectSpecificDto, IRequestAll, IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>
	{
		#region Properties
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Offset and Limit are nullable, so leaving them out sends null rather than 0; for
		/// example, Offset=20&amp;Limit=10 binds 20 and 10.
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", ParameterType = "query")]
		public int? Offset { get; set; }
		
		[DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", ParameterType = "query")]
		public int? Limit { get; set; }
		
		/// <summary>
		/// Plain bool, false when not supplied.
		/// </summary>
		[DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
		public bool SaveSettings { get; set; }
		
		/// <summary>
		/// Three independent field/value string pairs. Nothing in this type requires a value to
		/// come with its field, or the levels to be filled in order.
		/// </summary>
		[DataMember(Name = "GroupingField1")]
		[ApiMember(Name="GroupingField1",  ParameterType = "query")]
		public string GroupingField1 { get; set; }
		
		[DataMember(Name = "GroupingValue1")]
		[ApiMember(Name="GroupingValue1",  ParameterType = "query")]
		public string GroupingValue1 { get; set; }
		
		[DataMember(Name = "GroupingField2")]
		[ApiMember(Name="GroupingField2",  ParameterType = "query")]
		public string GroupingField2 { get; set; }
		
		[DataMember(Name = "GroupingValue2")]
		[ApiMember(Name="GroupingValue2",  ParameterType = "query")]
		public string GroupingValue2 { get; set; }
		
		[DataMember(Name = "GroupingField3")]
		[ApiMember(Name="GroupingField3",  ParameterType = "query")]
		public string GroupingField3 { get; set; }
		
		[DataMember(Name = "GroupingValue3")]
		[ApiMember(Name="GroupingValue3",  ParameterType = "query")]
		public string GroupingValue3 { get; set; }
		
		/// <summary>
		/// Filter is free text and FilterId a nullable int. Both may be sent together, and this
		/// type does not choose between them.
		/// </summary>
		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", ParameterType = "query")]
		public string Filter { get; set; }
		
		[DataMember(Name = "FilterId")]
		[ApiMember(Name = "FilterId", ParameterType = "query")]
		public int? FilterId { get; set; }
		
		[DataMember(Name = "FolderId")]
		[ApiMember(Name = "FolderId", ParameterType = "query")]
		public int? FolderId { get; set; }
		
		/// <summary>
		/// SearchWhere and SearchWhat are separate strings, each null when omitted.
		/// </summary>
		[DataMember(Name = "SearchWhere")]
		[ApiMember(Name = "SearchWhere", ParameterType = "query")]
		public string SearchWhere { get; set; }
		
		[DataMember(Name = "SearchWhat")]
		[ApiMember(Name = "SearchWhat", ParameterType = "query")]
		public string SearchWhat { get; set; }
		
		/// <summary>
		/// When omitted, the list is null, not empty.
		/// </summary>
		[DataMember(Name = "Sorting")]
		[ApiMember(Name = "Sorting", ParameterType = "query")]
		public List<String> Sorting { get; set; }
		
		/// <summary>
		/// Nullable bool with three states: null when not sent, true or false otherwise.
		/// SaveSettings and IncludeLinkedItems have only two states.
		/// </summary>
		[DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", ParameterType="query")]
		public bool? ShowInactive { get; set; }
		
		/// <summary>
		/// Free-form string, and no set of allowed formats is declared here.
		/// </summary>
		[DataMember(Name = "OutputFormat")]
		[ApiMember(Name = "OutputFormat", ParameterType = "query")]
		public string OutputFormat { get; set; }

		/// <summary>
		/// False when absent from the query string.
		/// </summary>
		[DataMember(Name = "IncludeLinkedItems")]
		[ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
		public bool IncludeLinkedItems	{ get; set; }


		#endregion
	}
}
