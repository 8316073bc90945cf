using System.Runtime.InteropServices;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.RestAccessControl.OpenIdConnect.Grants;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;

namespace Lorbevel.IdpConnect
{
	/// <summary>
	/// Extension methods for AlmIdpClient
	/// </summary>
	[ComVisible(false)]
    public static class ALMIdpClientExtension
    {
	    /// <summary>
	    /// Gets an access token based on user name and password.
	    /// </summary>
	    /// <param name="client">Client instance.</param>
	    /// <param name="username">User name.</param>
	    /// <param name="password">Password.</param>
        public static TokenEndpointAnswer GetAccessToken(this AlmIdpClient client, string username, string password)
        {
            // Uses the resource-owner password grant. Any error is discarded, so on failure the
            // returned answer may be null, which callers must handle.
            client.TryGetTokenEndpointResult(new ResourceOwnerPasswordCredentialsGrant(username, password),
                                             out var answer,
                                             out var _);

            return answer;
        }
    }
}
