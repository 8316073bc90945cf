/*
 * Models the DELETE request for one release. It adds no members, so the route's ProjectId and Id
 * segments fill the inherited properties, and IReturnVoid declares an empty response.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases/{Id}",
           "DELETE",
            Summary = "Deletes a release",
            Notes = "The release with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleaseDelete : RequestReleaseByIdBase, IReturnVoid
	{
    }
}
