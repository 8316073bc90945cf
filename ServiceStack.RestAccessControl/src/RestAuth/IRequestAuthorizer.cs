/*
 * Decides whether an HTTP request, together with its request DTO, is authorized.
 */
using System; 

using ServiceStack.ServiceHost;

namespace ServiceStack.RestAccessControl.RestAuth
{
    public interface IRequestAuthorizer
    {
        Boolean IsAuthorized(IHttpRequest req, Object requestDto);
    }
}
