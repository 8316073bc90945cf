/*
 * Request DTO for listing departments, with optional paging and a filter expression taken from the
 * query string; replies come back as ResponseDeptsCollection.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Depts
{
	using ServiceStack.ServiceHost;

	[Api("Depts service")]
	[Route("/api/v1/depts", "GET", Summary = "Returns the list of depts", Notes = "")]
	public class RequestDeptsAll : IRequestDto, IRequestAll, IReturn<ResponseDeptsCollection>
	{
		/// <summary>
		/// Offset and Limit are nullable, so an omitted query parameter stays null and can be told
		/// apart from an explicit 0; for example ?Limit=10 gives Offset null and Limit 10.
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of departments to skip before counting the returned departments", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }
		[ApiMember(Name = "Limit", Description = "The maximum number of departments to return", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }
		/// <summary>
		/// Filter is carried as a raw string, and its expression syntax is not checked by this
		/// type.
		/// </summary>
		[ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of departments", ParameterType = "query", DataType = "string", IsRequired = false)]
		public string Filter { get; set; }
	}
}
