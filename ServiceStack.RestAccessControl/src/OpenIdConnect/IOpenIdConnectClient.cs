/*
 * Contract for a client that exchanges an OAuth grant at the token endpoint and looks up
 * information about an access token. Each Try method returns a Boolean and hands back either an
 * answer or an error answer through out parameters.
 */
using System;

using ServiceStack.RestAccessControl.OpenIdConnect.Grants;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    public interface IOpenIdConnectClient
    {
        OpenIdConnectUris Uris { get; }

        Boolean TryGetTokenEndpointResult(IOAuthGrant grant, out TokenEndpointAnswer result, out ErrorAnswer error);

        Boolean TryGetTokenInfo(String accessToken, out TokenInfoAnswer tokenInfo, out ErrorAnswer error);
    }
}
