using System;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    /// <summary>
    /// The authenticated user as the validators hand it on: the subject identifier and the
    /// standard claims that name the user.
    /// </summary>
    public class UserInfo
    {
        public String sub { get; set; }

        public String name { get; set; }

        public String email { get; set; }

        public override String ToString()
        {
            return name ?? email ?? sub;
        }
    }
}
