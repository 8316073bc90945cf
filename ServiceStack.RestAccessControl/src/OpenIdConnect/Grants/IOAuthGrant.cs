/*
 * Contract for an OAuth grant, identified by its type and expressed as name/value parameters.
 */
using System;
using System.Collections.Specialized;

namespace ServiceStack.RestAccessControl.OpenIdConnect.Grants
{
    public interface IOAuthGrant
    {
        String Type { get; }

        NameValueCollection ToNameValueCollection();
    }
}
