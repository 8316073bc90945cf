using System;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    /// <summary>
    /// The addresses one OpenID Connect client talks to; all of them come from the client's
    /// configuration, none is fixed here.
    /// </summary>
    public class OpenIdConnectUris
    {
        public OpenIdConnectUris(Uri callbackUri, Uri tokenEndpoint, Uri tokenInfoEndpoint, Uri userInfoEndpoint)
        {
            CallbackUri = callbackUri;
            TokenEndpoint = tokenEndpoint;
            TokenInfoEndpoint = tokenInfoEndpoint;
            UserInfoEndpoint = userInfoEndpoint;
        }

        /// <summary>
        /// Redirect URI registered for the client; sent again with the authorization code grant.
        /// </summary>
        public Uri CallbackUri { get; private set; }

        public Uri TokenEndpoint { get; private set; }

        public Uri TokenInfoEndpoint { get; private set; }

        public Uri UserInfoEndpoint { get; private set; }
    }
}
