using AlmeVia.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Defects
{
	/// <summary>
    /// The resource for DELETEing single defect.
    /// </summary>
    /// <remarks>
    /// The defect with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for
    /// <i>Defects</i>.
    /// </remarks>
    [EntityCodeSpecificRequest(EntityCode.Defect)]
	[Route("/api/v1/projects/{ProjectId}/defects/{Id}", "DELETE", Summary = "Deletes a defect", Notes = "The defect with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Defects</i>.")]
	public class RequestDefectDelete : DefectByIdRequestBase, IReturnVoid
	{
	}
}
