/*
 * Contract for authenticating an HTTP request within a realm. It checks whether the request is
 * authenticated and tries to resolve the request's user. It also asks the client to authenticate
 * by writing to the response.
 */
using System;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.ServiceHost;

namespace ServiceStack.RestAccessControl.RestAuth
{
    public interface IRequestAuthenticator
    {
        Boolean IsAuthenticated(IHttpRequest request, String realm);
        Boolean TryAuthenticate(IHttpRequest request, String realm, out UserInfo userId);
        void RequestAuthentication(IHttpRequest request, IHttpResponse response, String realm);
    }
}
