using System;

namespace ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects
{
    /// <summary>
    /// Successful response of the token endpoint (RFC 6749 section 5.1, OpenID Connect section 3.1.3.3).
    /// </summary>
    public class TokenEndpointAnswer
    {
        public String access_token { get; set; }

        public String token_type { get; set; }

        /// <summary>
        /// Lifetime of the access token in seconds.
        /// </summary>
        public Int32 expires_in { get; set; }

        public String refresh_token { get; set; }

        public String scope { get; set; }

        public String id_token { get; set; }

        /// <summary>
        /// The claims of id_token, filled by the client after validation; null when the answer
        /// holds no id token.
        /// </summary>
        public IdToken id_token_object { get; set; }

        /// <summary>
        /// When the access token runs out (UTC), set by the client from expires_in on receipt.
        /// </summary>
        public DateTime ExpiresOn { get; set; }
    }
}
