/*
 * Contract for Basic authenticators: checking a request's credentials and writing the challenge
 * response for a realm.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.Host.Security.BasicAuthenticator.Interfaces
{
    public interface IRequestAuthenticator
    {
        bool IsAuthenticated(IHttpRequest request, string realm);
        bool TryAuthenticate(IHttpRequest request, string realm);
        void RequestAuthentication(IHttpRequest request, IHttpResponse response, string realm);
    }
}
