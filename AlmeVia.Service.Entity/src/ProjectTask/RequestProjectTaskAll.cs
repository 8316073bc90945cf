/*
 * Defines the GET request for listing the agile tasks of one project, with optional paging and
 * filtering taken from the query string. ServiceStack binds ProjectId from the route path, and the
 * client learns from IReturn that the reply is a ResponseProjectTaskCollection.
 */
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.ProjectTask
{
	/// <summary>
	/// ProjectId fills the {ProjectId} segment of this route, so it is always present when the
	/// route matches.
	/// </summary>
	[Route("/api/v2/projects/{ProjectId}/agiletasks", "GET", Summary = "Returns the list of agile tasks in a project", Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Agile Tasks</i>.")]
	[EntityCodeSpecificRequest(EntityCode.AgileTask)]
	[Api("ProjectTask Service")]
	public class RequestProjectTaskAll : IRequestDto, IReturn<ResponseProjectTaskCollection>, IRequestAll, IProjectSpecificDto
	{
		/// <summary>
		/// The ID of the project that contains agile tasks.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains agile tasks", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Offset is nullable, so leaving it out of the query string gives null rather than 0.
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of agile tasks to skip before counting the returned agile tasks", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		/// <summary>
		/// Limit is nullable too, so an omitted limit stays distinct from an explicit 0.
		/// </summary>
		[ApiMember(Name = "Limit", Description = "The maximum number of agile tasks to return", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		/// <summary>
		/// The expression is passed through as a raw string.
		/// </summary>
		[ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of agile tasks", ParameterType = "query", DataType = "string", IsRequired = false)]
		public string Filter { get; set; }
	}
}
