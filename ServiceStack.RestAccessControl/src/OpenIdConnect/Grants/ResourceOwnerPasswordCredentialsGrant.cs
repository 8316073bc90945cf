/*
 * Builds the form fields of a password grant: the user's login name and password, sent with
 * grant_type password. Both values are stored as given, without checks.
 */
using System;
using System.Collections.Specialized;

namespace ServiceStack.RestAccessControl.OpenIdConnect.Grants
{
    /// <summary>
    /// Obtains tokens with a user's own login and password (RFC 6749 section 4.3.2).
    /// </summary>
    public class ResourceOwnerPasswordCredentialsGrant : IOAuthGrant
    {
        private readonly String _userName;
        private readonly String _password;

        public ResourceOwnerPasswordCredentialsGrant(String userName, String password)
        {
            _userName = userName;
            _password = password;
        }

        public String Type
        {
            get { return "password"; }
        }

        public NameValueCollection ToNameValueCollection()
        {
            // A null login or password is still added here; the token request turns a null value
            // into an empty field.
            return new NameValueCollection
            {
                { "grant_type", Type },
                { "username", _userName },
                { "password", _password }
            };
        }
    }
}
