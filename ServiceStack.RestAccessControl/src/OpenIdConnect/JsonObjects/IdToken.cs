/*
 * Reads the claims out of the payload of a compact JWT and checks them for the client. Parse
 * splits the token on dots, base64url-decodes the second part and parses it as JSON. It then
 * copies the claims it uses, and any unreadable part becomes an InvalidIdTokenException, mostly
 * with the Malformed result. Validate compares subject, issuer, audience and expiry against the
 * caller's values and returns the first result that fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ServiceStack.Text;

namespace ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects
{
    /// <summary>
    /// Claims of an OpenID Connect id token (the payload part of the JWT).
    /// </summary>
    public class IdToken
    {
        /// <summary>
        /// exp and iat count seconds from this UTC instant.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public String iss { get; set; }

        public String sub { get; set; }

        /// <summary>
        /// Audiences; the claim may be a single string or an array.
        /// </summary>
        public List<String> aud { get; set; }

        public Int64 exp { get; set; }

        public Int64 iat { get; set; }

        public String nonce { get; set; }

        public DateTime ExpiresOn
        {
            // Example: exp 1000 gives 1970-01-01 00:16:40 UTC; a missing exp reads as 0 and gives
            // the epoch itself.
            get { return UnixEpoch.AddSeconds(exp); }
        }

        /// <summary>
        /// Reads the claims of a compact-serialized JWT (header.payload.signature).
        /// </summary>
        public static IdToken Parse(String jwt)
        {
            if (String.IsNullOrWhiteSpace(jwt))
            {
                throw new InvalidIdTokenException("The id token is empty.");
            }

            var parts = jwt.Split('.');
            // A token with no dot, such as "abc", splits into one part and has no payload; only
            // the second part is read, whatever follows it.
            if (parts.Length < 2)
            {
                throw new InvalidIdTokenException("The id token is not a JWT.", IdTokenValidationResult.Malformed);
            }

            JsonObject claims;
            try
            {
                // A bad base64url length, invalid characters or non-JSON text all throw here; they
                // are wrapped below with the original exception kept as inner.
                claims = JsonObject.Parse(Encoding.UTF8.GetString(Base64UrlDecode(parts[1])));
            }
            catch (Exception e)
            {
                throw new InvalidIdTokenException("The id token payload cannot be read.", IdTokenValidationResult.Malformed, null, e);
            }

            if (claims == null)
            {
                throw new InvalidIdTokenException("The id token payload is empty.", IdTokenValidationResult.Malformed);
            }

            var token = new IdToken
            {
                iss = claims.Get("iss"),
                sub = claims.Get("sub"),
                nonce = claims.Get("nonce"),
                exp = ReadNumber(claims.Get("exp")),
                iat = ReadNumber(claims.Get("iat")),
                aud = new List<String>()
            };

            var aud = claims.Get("aud");
            if (aud != null)
            {
                // Array form: claim text such as ["a","b"] is read as a JSON list of strings; any
                // other text is taken whole as a single audience.
                if (aud.TrimStart().StartsWith("["))
                {
                    token.aud.AddRange(aud.FromJson<List<String>>());
                }
                else
                {
                    token.aud.Add(aud);
                }
            }

            return token;
        }

        /// <summary>
        /// Checks the claims the client relies on: a subject, the expected issuer, the client
        /// among the audiences and an expiry still ahead.
        /// </summary>
        public IdTokenValidationResult Validate(String issuer, String clientId, DateTime utcNow)
        {
            // Checks run in a fixed order and the first failure wins, so a token without sub
            // reports MissingSubject even when its issuer is wrong too.
            if (String.IsNullOrEmpty(sub))
            {
                return IdTokenValidationResult.MissingSubject;
            }

            // A null or empty expected issuer or client id turns that check off; the comparison is
            // ordinal, so case matters.
            if (!String.IsNullOrEmpty(issuer) && !String.Equals(iss, issuer, StringComparison.Ordinal))
            {
                return IdTokenValidationResult.InvalidIssuer;
            }

            if (!String.IsNullOrEmpty(clientId) && (aud == null || !aud.Contains(clientId)))
            {
                return IdTokenValidationResult.InvalidAudience;
            }

            // An exp of 0 (absent or unreadable) skips the expiry check; an expiry exactly equal
            // to utcNow counts as expired.
            if (exp != 0 && ExpiresOn <= utcNow)
            {
                return IdTokenValidationResult.Expired;
            }

            return IdTokenValidationResult.Valid;
        }

        private static Int64 ReadNumber(String value)
        {
            Double number;
            // Parsed as a double with the invariant culture, so exponent or fractional forms are
            // accepted and truncated: "1.5e3" gives 1500. Null or non-numeric text gives 0.
            return Double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)
                ? (Int64)number
                : 0;
        }

        private static Byte[] Base64UrlDecode(String value)
        {
            // Maps the URL-safe alphabet back to standard base64 and restores padding: a length of
            // 10 (10 % 4 = 2) gets "==" and 11 gets "=". A length with remainder 1 gets none, so
            // Convert.FromBase64String throws FormatException.
            var base64 = value.Replace('-', '+').Replace('_', '/');
            switch (base64.Length % 4)
            {
                case 2: base64 += "=="; break;
                case 3: base64 += "="; break;
            }
            return Convert.FromBase64String(base64);
        }
    }
}
