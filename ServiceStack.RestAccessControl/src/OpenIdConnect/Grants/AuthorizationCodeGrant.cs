/*
 * Builds the form fields for exchanging an authorization code. The constructor rejects a missing
 * code up front. ToNameValueCollection then yields grant_type and code, plus redirect_uri when one
 * was given, for the token request body.
 */
using System;
using System.Collections.Specialized;

namespace ServiceStack.RestAccessControl.OpenIdConnect.Grants
{
    /// <summary>
    /// Exchanges an authorization code for tokens (RFC 6749 section 4.1.3).
    /// </summary>
    public class AuthorizationCodeGrant : IOAuthGrant
    {
        private readonly String _code;
        private readonly Uri _redirectUri;

        public AuthorizationCodeGrant(String code, Uri redirectUri)
        {
            // A null, empty or all-whitespace code fails here with ArgumentException, so a grant
            // object always carries a code.
            if (String.IsNullOrWhiteSpace(code))
            {
                throw new ArgumentException("The authorization code must not be empty.", "code");
            }

            _code = code;
            // May be null; the redirect_uri field is then left out of the request.
            _redirectUri = redirectUri;
        }

        public String Type
        {
            get { return "authorization_code"; }
        }

        public NameValueCollection ToNameValueCollection()
        {
            var values = new NameValueCollection
            {
                { "grant_type", Type },
                { "code", _code }
            };
            // The redirect URI must match the one the code was issued for.
            if (_redirectUri != null)
            {
                values.Add("redirect_uri", _redirectUri.ToString());
            }
            return values;
        }
    }
}
