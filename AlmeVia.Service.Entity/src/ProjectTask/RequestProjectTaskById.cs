/*
 * Declares the GET-by-ID request for a single agile task. It shares a base class holding ProjectId
 * and Id with the delete request, which reuses the same path.
 */
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.ProjectTask
{
	/// <summary>
	/// This route has the same path as the DELETE route in RequestProjectTaskDelete, so
	/// ServiceStack tells them apart by the HTTP verb.
	/// </summary>
	[EntityCodeSpecificRequest(EntityCode.AgileTask)]
	[Route("/api/v2/projects/{ProjectId}/agiletasks/{Id}", "GET", Summary = "Returns a agile task by its ID", Notes = "The agile task with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Agile Tasks</i>.")]
	[Api("ProjectTask Service")]
	public class RequestProjectTaskById : RequestProjectTaskByIdBase, IRequestDto, IReturn<ResponseSingleProjectTask>
	{

	}


	/// <summary>
	/// Id carries one ApiMember for each verb, so its documentation appears under both the GET and
	/// the DELETE route.
	/// </summary>
	public class RequestProjectTaskByIdBase : IProjectSpecificDto, IIdentifiableDto
	{
		/// <summary>
		/// The ID of the project that contains the agile task
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the agile task", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The ID of the agile task to return
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the agile task", ParameterType = "path", DataType = "int", IsRequired = true, Verb ="GET")]
		[ApiMember(Name = "Id", Description = "The ID of the agile task", ParameterType = "path", DataType = "int", IsRequired = true, Verb ="DELETE")]
		public int Id { get; set; }
	}
}
