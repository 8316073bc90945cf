using AlmeVia.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Defects
{
    /// <summary>
    /// The resource for GETing single defect by its ID.
    /// </summary>
    /// <remarks>
    /// The defect with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for
    /// <i>Defects</i>.
    /// </remarks>
    [EntityCodeSpecificRequest(EntityCode.Defect)]
	[Route("/api/v1/projects/{ProjectId}/defects/{Id}", "GET", Summary = "Returns a defect by its ID", Notes = "The defect with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Defects</i>.")]
	public class RequestDefectById : DefectByIdRequestBase, IReturn<ResponseSingleDefect>
	{
	}
}
