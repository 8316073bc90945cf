using System;

namespace ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects
{
    /// <summary>
    /// Error response of an OAuth 2.0 / OpenID Connect endpoint (RFC 6749 section 5.2). When the
    /// call failed without such a response, error is null and detail holds the local reason.
    /// </summary>
    public class ErrorAnswer
    {
        public String error { get; set; }

        public String error_description { get; set; }

        public String error_uri { get; set; }

        public String state { get; set; }

        public String detail { get; set; }
    }
}
