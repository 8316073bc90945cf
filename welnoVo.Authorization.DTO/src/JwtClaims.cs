/*
 * Holds JSON Web Token claims as settable properties, with nested classes for the user data under
 * the context claim.
 */
namespace welnoVo.Authorization.DTO
{
    public class JwtClaims
    {
        public string iss { get; set; }

        public string qsh { get; set; }

        public string sub { get; set; }
        /// <summary>
        /// Nullable, so a token without an issued-at or expiry value leaves these null instead of
        /// zero.
        /// </summary>
        public long? iat { get; set; }
        public long? exp { get; set; }
        public Context context { get; set; }
        public string tnt { get; set; }
        public string aud { get; set; }

        public class Context
        {
            public User user { get; set; }
            public class User
            {
                public string userKey { get; set; }
                public string username { get; set; }
                public string displayName { get; set; }
            }
        }
    }
}
