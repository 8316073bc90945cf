/*
 * Declares the DELETE request for an agile task. It inherits ProjectId and Id from
 * RequestProjectTaskByIdBase, and IReturnVoid means no response body type is declared.
 */
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.ProjectTask
{
	[Route("/api/v2/projects/{ProjectId}/agiletasks/{Id}", "DELETE", Summary = "Deletes a agile task", Notes = "The agile task with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Agile Tasks</i>. ")]
	[EntityCodeSpecificRequest(EntityCode.AgileTask)]
	[Api("ProjectTask Service")]
	public class RequestProjectTaskDelete : RequestProjectTaskByIdBase, IRequestDto, IReturnVoid
	{
	}
}
