/*
 * Models the GET request for a single release addressed by the ProjectId and Id route segments. It
 * adds no members and declares ResponseReleaseSingle as its response type.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases/{Id}",
           "GET",
            Summary = "Returns a release by its ID",
            Notes = "The release with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleaseGetById : RequestReleaseByIdBase, IReturn<ResponseReleaseSingle>
    {
    }
}
