/*
 * Validates parsed HTTP Digest header values using a nonce timeout and a sequence, and hands back
 * the user's info on success.
 */
using System; 
using System.Collections.Generic;

using ServiceStack.RestAccessControl.OpenIdConnect; 

namespace ServiceStack.RestAccessControl.RestAuth.Digest
{

    public interface IHttpDigestUserCredentialsValidator
    {
        Boolean Validate(Dictionary<string, string> digestHeaders, int nonceTimeOut, string sequence, out UserInfo userId);
    }
}
