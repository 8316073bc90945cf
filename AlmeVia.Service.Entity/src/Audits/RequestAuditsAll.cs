using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Audits
{
    /// <summary>
    /// Gets a list of audits for a particular entity
    /// </summary>
    [Api("Audits service")]
	[Route("/api/v2/projects/{ProjectId}/{EntityCode}/{EntityId}/audits", "GET", Summary = "Returns the list of audits of the specified item", Notes = "The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that has an audit.")]
	public class RequestAuditsAll : IRequestDto, IProjectSpecificDto, IRequestAll, IEmbeddedDto, IEntityCodeSpecificDto, IReturn<ResponseAuditsCollection>
	{

		#region IRequestAll Members

			/// <summary>
			/// The number of audits to skip over in the list before reporting.
			/// </summary>
			[ApiMember(Name="Offset", Description = "The number of audits to skip before counting the returned audits", ParameterType = "query", DataType = "int", IsRequired = false)]
			public int? Offset { get; set; }

			/// <summary>
			/// The maximum number of audits to return.
			/// </summary>
			[ApiMember(Name="Limit", Description = "The maximum number of audits to return", ParameterType = "query", DataType = "int", IsRequired = false)]
			public int? Limit { get; set; }

		#endregion

		#region IProjectSpecificDto Members

			/// <summary>
			/// The ID of the project we're interested in
			/// </summary>
			[ApiMember(Name="ProjectId", Description = "The ID of the project that contains audits", ParameterType = "path", DataType = "int", IsRequired = true)]
			public int ProjectId { get; set; }
			/// <summary>
			/// The type of item we're finding audits for (i.e. Test Runs, Incidents, Requirements..)
			/// </summary>
			[ApiMember(Name="EntityCode", Description = "The type of items in the audits", ParameterType = "path", DataType = "string", IsRequired = true)]
			public string EntityCode { get; set; }
			/// <summary>
			/// The ID of the item whose audits we want to retrieve
			/// </summary>
			[ApiMember(Name="EntityId", Description = "The ID of the item that has audits", ParameterType = "path", DataType = "int", IsRequired = true)]
			public int EntityId { get; set; }
			#endregion
			#region IEmbeddedDto Members

			/// <summary>
			/// Filters the list of audits based on the specified value(s) - of the form fieldName1:value1,value2,... - applies
			/// to text-fields, multi-value fields and system fields. Multi-field
			/// usage: field1;field2;...:value. A '*' value will return results from any match.
			/// </summary>
			[ApiMember(Name="Filter", Description = "The filter expression to apply to the list of audits", ParameterType = "query", DataType = "string", IsRequired = false)]
			public string Filter { get; set; }
        #endregion



    }
}
