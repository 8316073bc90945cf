/*
 * Declares how a host tests, attempts or demands authentication of an HTTP request within a named
 * realm.
 */
using ServiceStack.ServiceHost;

namespace ralbeRio.Host.Security.Interfaces
{
    public interface IRequestAuthenticator
    {
        bool IsAuthenticated(IHttpRequest request, string realm);

        bool TryAuthenticate(IHttpRequest request, string realm, object requestDto = null);

        void RequestAuthentication(IHttpRequest request, IHttpResponse response, string realm);
    }
}
