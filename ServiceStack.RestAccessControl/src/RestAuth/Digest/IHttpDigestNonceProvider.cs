/*
 * Contract for HTTP Digest nonces. It issues a nonce for a request and checks a nonce against that
 * request. It also validates a Digest response from header values, a nonce timeout, HA1 and a
 * sequence.
 */
using System; 
using System.Collections.Generic; 

using ServiceStack.ServiceHost;

namespace ServiceStack.RestAccessControl.RestAuth.Digest
{
    public interface IHttpDigestNonceProvider
    {
        String GetNonce(IHttpRequest request);
        bool ValidateNonce(IHttpRequest request, string nonce);
        System.Boolean ValidateResponse(Dictionary<String, String> digestHeaders, Int32 nonceTimeOut, string digestHA1, string sequence);
    }
}
