using System;

namespace ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects
{
    /// <summary>
    /// Response of the token info endpoint: the id token of the user an access token was issued to.
    /// </summary>
    public class TokenInfoAnswer
    {
        /// <summary>
        /// Seconds the access token stays valid.
        /// </summary>
        public Int32 expires_in { get; set; }

        public String id_token { get; set; }

        /// <summary>
        /// The claims of id_token, filled by the client after validation.
        /// </summary>
        public IdToken id_token_object { get; set; }
    }
}
