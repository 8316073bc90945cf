/*
 * Creates and checks JSON Web Tokens for an add-on talking to a remote issue tracker, and
 * exchanges a signed assertion for an OAuth bearer token. GetBearer looks up a per-instance cache
 * keyed by host, user and secret, and on a miss calls Created, which builds an HS256 assertion,
 * POSTs it to the token endpoint and stores the returned token with its expiry. Outgoing requests
 * carry a second HS256 token whose qsh claim hashes a canonical form of method, path and query.
 * Incoming tokens are checked either against the shared secret (HS256) or against an RSA public
 * key fetched by its kid and parsed from PEM (RS256).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using ZALNETIA.Common.Contracts;
using welnoVo.Authorization.Contracts;
using welnoVo.Authorization.DTO;
using ServiceStack.Text;

namespace welnoVo.Authorization
{
    /// <summary>
    /// Thrown for every format, header, signature and PEM failure found while parsing tokens or
    /// keys.
    /// </summary>
    public class InvalidAuthorizationString: Exception
    {
        public InvalidAuthorizationString(string message): base (message)
        {
        }
    }

    /// <summary>
    /// One instance holds the bearer cache, so tokens are reused only by callers that share the
    /// instance.
    /// </summary>
    public class JWTAuthentificator: IJiraJWTAuthentificator
    {
        private readonly ILogger _logger;
        /// <summary>
        /// The client id and user account id are appended to these prefixes to form the iss and sub
        /// claims of the token-exchange assertion.
        /// </summary>
        const string ISS_PREFIX = "urn:atlassian:connect:clientid:";
        const string SUB_PREFIX = "urn:atlassian:connect:useraccountid:";
        /// <summary>
        /// Used as the aud claim of the assertion; it is the same host that AUTH_URL posts to.
        /// </summary>
        const string AUD_SERVER = "https://oauth-2-authorization-server.services.atlassian.com";
        const string GRANT_TYPE = "urn:ietf:params:oauth:grant-type:jwt-bearer";
        /// <summary>
        /// Space-separated scopes, url-encoded into the form body of the token request.
        /// </summary>
        const string SCOPE = "READ WRITE DELETE ADMIN PROJECT_ADMIN";
        const string AUTH_URL = "https://oauth-2-authorization-server.services.atlassian.com/oauth2/token";

        /// <summary>
        /// Maps CacheKey(host, user, secret) to a token and its expiry in epoch seconds; an entry
        /// is overwritten each time Created succeeds for the same key.
        /// </summary>
        private readonly Dictionary<string, CacheItem> _cache;
        /// <summary>
        /// Lifetime in seconds for every created token (exp = iat + 60) and the cache lifetime when
        /// the server sends no expires_in.
        /// </summary>
        const long TIMEOUT = 60;

        const string CONNECT_INSTALL_KEYS_URL = "https://connect-install-keys.atlassian.com/";

        public JWTAuthentificator(ILogManager logManager)
        {
            _logger = logManager.GetLogger("JWTAuthentificator");
            _cache = new Dictionary<string, CacheItem>();
        }

        /// <summary>
        /// Including the secret means the same host and user with a different secret never share a
        /// token.
        /// </summary>
        private string CacheKey(string jira, string user, string sharedSecret) => jira + "::" + sharedSecret + "::" + user;

        private string Cached(string jira, string user, string sharedSecret, long point)
        {
            // The trailing slash is trimmed here and in Created, so a host written with or without
            // a final slash maps to the same entry.
            var key = CacheKey(jira?.TrimEnd('/'), user, sharedSecret);
            // Returns the token only while point is strictly before TimeLimit; for TimeLimit 1900
            // a call at 1899 hits, one at 1900 returns null and GetBearer falls back to Created.
            if (_cache.ContainsKey(key) && point < _cache[key].TimeLimit)
            {
                var item = _cache[key];
                if (point < item.TimeLimit)
                {
                    return item.Token;
                }

                _cache.Remove(key);
            }

            return null;
        }

        /// <summary>
        /// Performs the token exchange: builds an assertion signed with the shared secret, posts it
        /// with grant type and scope, and caches the access token under the trimmed host.
        /// </summary>
        private string Created(string jira, string user, string pluginKey, string oauthClientId, string sharedSecret, long point)
        {
            var hostname = jira.TrimEnd('/');
            var claims = new JwtClaims
            {
                iss = ISS_PREFIX + oauthClientId,
                tnt = hostname,
                iat = point,
                exp = point + TIMEOUT,
                aud = AUD_SERVER,
                sub = SUB_PREFIX + user
            };

            // The assertion lives at most TIMEOUT seconds after point, since exp is point + 60.
            var assertion = CreateJWT(claims, sharedSecret);

            // Each value is url-encoded separately; this exact string is both sent as the body and
            // passed to CreateJWT below, so the qsh claim covers the body parameters.
            string form = $"grant_type={HttpUtility.UrlEncode(GRANT_TYPE)}&scope={HttpUtility.UrlEncode(SCOPE)}&assertion={HttpUtility.UrlEncode(assertion)}";
            var bytes = Encoding.UTF8.GetBytes(form);

            try
            {
                var request = WebRequest.CreateHttp(AUTH_URL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Accept = "application/json";
                request.ContentLength = bytes.Length;
                // This second token is built from method, URL and form, so it must be created from
                // the same form string that is written to the stream.
                request.Headers["Authorization"] = "JWT " + CreateJWT("POST", new Uri(AUTH_URL), form, pluginKey, sharedSecret);
                request.Headers.Add("x-atlassian-force-account-id", "true");
                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(bytes, 0, bytes.Length);
                }

                var response = request.GetResponse();
                string resultData = null;
                using (var dataStream = response.GetResponseStream())
                {
                    if (dataStream != null)
                    {
                        using (var reader = new StreamReader(dataStream))
                        {
                            resultData = reader.ReadToEnd();
                        }
                    }
                }

                var dto = JsonSerializer.DeserializeFromString<DTO>(resultData);
                var item = new CacheItem
                {
                    Token = dto.access_token,
                    TimeLimit = point + (dto.expires_in ?? TIMEOUT),
                };
                _cache[CacheKey(hostname, user, sharedSecret)] = item;

                return item.Token;
            }
            catch (WebException e)
            {
                // A WebException may carry an error body; it is logged when present and the
                // exception is then rethrown unchanged.
                if (e.Response != null)
                {
                    using (var stream = e.Response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var sr = new StreamReader(stream))
                            {
                                _logger.Error(e, "WEB ERROR while calling to {0} = {1}", AUTH_URL, sr.ReadToEnd());
                            }
                        }
                        else
                        {
                            _logger.Error(e, "WEB ERROR while calling to {0}: RESPONSE = <null>", AUTH_URL);
                        }
                    }
                }
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, including deserialisation of an unexpected body, is logged
                // and rethrown.
                _logger.Error(e, "ERROR while calling to {0}");
                throw;
            }
        }

        private class CacheItem
        {
            public string Token { get; set; }
            public long TimeLimit { get; set; }
        }

        /// <summary>
        /// Field names match the JSON keys of the token response, since they are deserialised by
        /// name.
        /// </summary>
        private class DTO
        {
            public string access_token { get; set; }
            public long? expires_in { get; set; }
            public string token_type { get; set; }
        }

        public long GetTimePoint()
        {
            // Whole seconds since the Unix epoch in UTC; the fraction is truncated by the cast.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Inverse of GetTimePoint; the result has DateTimeKind.Unspecified although it represents
        /// UTC.
        /// </summary>
        public DateTime GetTime(long timePoint)
        {
            var timeSpan = TimeSpan.FromSeconds(timePoint);
            return new DateTime(1970, 1, 1) + timeSpan;
        }

        /// <summary>
        /// Produces an ordinally sorted map of decoded keys to sorted decoded values; for
        /// "?b=2&amp;a=1&amp;a=0&amp;" it yields a:[0,1], b:[2]. Empty keys, including those from a
        /// leading or trailing '&amp;', are skipped, and a key without '=' gets an empty value.
        /// </summary>
        private SortedDictionary<string, List<string>> ParseQuery(string query)
        {
            var result = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);

            var arguments = query.TrimStart('?').Split('&');
            foreach (var argument in arguments)
            {
                var pair = argument.Split('=');
                var key = HttpUtility.UrlDecode(pair[0]);
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }

                if (!result.ContainsKey(key))
                {
                    result.Add(key, new List<string>());
                }

                result[key].Add(pair.Length > 1 ? HttpUtility.UrlDecode(pair[1]) : "");
            }

            foreach (var item in result)
            {
                item.Value.Sort(StringComparer.Ordinal);
            }
            return result;
        }

        /// <summary>
        /// Re-encodes keys and values, joins repeated values with ',' and pairs with '&amp;'; the
        /// map from the example above becomes "a=0,1&amp;b=2".
        /// </summary>
        private string BuildQuery(SortedDictionary<string, List<string>> data) =>
            (from item in data
                let key = WebUtility.UrlEncode(item.Key)
                let value = item.Value.Select(WebUtility.UrlEncode).Join(",")
                select $"{key}={value}")
                .Join("&");

        private string CanonicalQuery(string query) => BuildQuery(ParseQuery(query));

        /// <summary>
        /// Builds "METHOD&amp;path&amp;query"; for a POST to the token URL with no query this is
        /// "POST&amp;/oauth2/token&amp;" followed by the sorted form parameters.
        /// </summary>
        private string Canonical(string method, Uri address, string form)
        {
            var sb = new StringBuilder();

            sb.Append(method).Append("&");
            
            var path = address.AbsolutePath;
            // An empty path becomes "/", and any longer path loses trailing slashes, so "/x/" and
            // "/x" canonicalise alike while the root stays "/".
            if (string.IsNullOrEmpty(path))
            {
                path = "/";
            } 
            else if (path.Length > 1)
            {
                path = path.TrimEnd('/');
            }
            sb.Append(path).Append("&");

            var query = address.Query;
            if (!string.IsNullOrEmpty(form))
            {
                // Form parameters are merged into the query before sorting, so they are hashed
                // together with URL parameters; the extra '&' is harmless because empty keys are
                // dropped.
                query += "&" + form;
            }
            query = CanonicalQuery(query);
            sb.Append(query);

            var str = sb.ToString();
            _logger.Trace("CANONICAL = {0}", str);

            return str;
        }

        /// <summary>
        /// Converts to base64url: padding removed and '+' and '/' replaced by '-' and '_'.
        /// </summary>
        private string SafeBase64(byte[] bytes)
        {
            var source = Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            _logger.Trace("SafeBase64: {0}", source);
            return source;
        }

        /// <summary>
        /// Reverses SafeBase64 by restoring '+' and '/' and re-adding padding from the length
        /// modulo 4; a length of 6 gets "==", 7 gets "=".
        /// </summary>
        private byte[] SafeUnbase64(string src)
        {
            var source = src.Replace('-', '+').Replace('_', '/');
            switch (source.Length%4)
            {
                case 2:
                    source += "==";
                    break;
                case 3:
                    source += "=";
                    break;
                case 1:
                    source += "===";
                    break;
            }
            _logger.Trace("SafeUnbase64: source length = {0}", source.Length);
            var result = Convert.FromBase64String(source);
            _logger.Trace("SafeUnbase64: result length = {0}", result.Length);
            return result;
        }

        /// <summary>
        /// Builds the same base64url "header.claims" string that CreateJWT builds inline, with
        /// trace logging of each part.
        /// </summary>
        private string GetSigningInput(JwtClaims claims, string sharedSecret)
        {
            var header = new JwtHeader
            {
                typ = "JWT",
                alg = "HS256",
            };
            var headerJsonString = header.ToJson();
            var claimsJsonString = claims.ToJson();
            _logger.Trace("headerJsonString = {0}", headerJsonString);
            _logger.Trace("claimsJsonString = {0}", claimsJsonString);
            var serializedHeader = SafeBase64(Encoding.UTF8.GetBytes(headerJsonString));
            var serializedClaims = SafeBase64(Encoding.UTF8.GetBytes(claimsJsonString));
            var result = serializedHeader + "." + serializedClaims;
            _logger.Trace("GetSigningInput: {0}", result);
            return result;
        }

        /// <summary>
        /// The key is the UTF-8 bytes of the shared secret, so a null secret cannot be signed with;
        /// the digest is returned in base64url form without padding, as a JWT signature segment.
        /// </summary>
        private string SignHmac256(string signingInput, string sharedSecret)
        {
            var key = Encoding.UTF8.GetBytes(sharedSecret);
            _logger.Trace("KEY LENGTH = {0}", key.Length);
            using (var sha = new HMACSHA256(key))
            {
                var data = Encoding.UTF8.GetBytes(signingInput);
                var hash = sha.ComputeHash(data);
                var result = SafeBase64(hash);
                _logger.Trace("SignHmac256: {0}", result);
                return result;
            }
        }

        /// <summary>
        /// Returns the SHA-256 of the canonical request as 64 lowercase hex characters, the form
        /// used for the qsh claim.
        /// </summary>
        private string GetQueryStringHash(string canonicalUrl)
        {
            using (var sha = new SHA256Managed())
            {
                var data = Encoding.UTF8.GetBytes(canonicalUrl);
                var hash = sha.ComputeHash(data);
                var result = BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
                _logger.Trace("GetQueryStringHash: {0}", result);
                return result;
            }
        }

        /// <summary>
        /// Requires the "JWT " prefix and takes the second space-separated word as the token. When
        /// check is true the header must say JWT/HS256 and the signature is recomputed from the
        /// received header and claims segments; the claims are decoded and returned in either case.
        /// </summary>
        public JwtClaims ParseJWT(string authorization, string sharedSecret, bool check)
        {
            if (string.IsNullOrEmpty(authorization))
            {
                throw new InvalidAuthorizationString("Empty authorization string.");
            }
            if (!authorization.StartsWith("JWT "))
            {
                throw new InvalidAuthorizationString($"Not a JWT string: {authorization}");
            }

            var token = authorization.Split(' ')[1];
            var parts = token.Split('.');
            if (parts.Length != 3)
            {
                throw new InvalidAuthorizationString($"Invalid JWT string: {authorization}");}

            if (check)
            {
                var headerStr = Encoding.UTF8.GetString(SafeUnbase64(parts[0]));
                var header = JsonSerializer.DeserializeFromString<JwtHeader>(headerStr);
                if (header.typ != "JWT" || header.alg != "HS256")
                {
                    throw new InvalidAuthorizationString($"Invalid header: {headerStr}");
                }
                var signingInput = parts[0] + "." + parts[1];
                // The received segments are signed as they arrived, not re-serialised, so any
                // change to their bytes changes the expected signature.
                if (!FixedTimeEquals(SignHmac256(signingInput, sharedSecret), parts[2]))
                {
                    throw new InvalidAuthorizationString($"Invalid signature: {token}");
                }
            }

            var claimsStr = Encoding.UTF8.GetString(SafeUnbase64(parts[1]));
            return JsonSerializer.DeserializeFromString<JwtClaims>(claimsStr);
        }

        /// <summary>
        /// Compares without leaving the loop early: the length difference is folded into diff and
        /// every byte of expected is visited. For "ab" against "abc" diff starts at 2^3 = 1, so the
        /// result is false; an empty actual is indexed modulo 1 to avoid division by zero and is
        /// rejected by the final length test.
        /// </summary>
        private static bool FixedTimeEquals(string expected, string actual)
        {
            if (expected == null || actual == null)
            {
                return false;
            }
            var a = Encoding.UTF8.GetBytes(expected);
            var b = Encoding.UTF8.GetBytes(actual);
            var diff = a.Length ^ b.Length;
            for (var i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i % Math.Max(b.Length, 1)];
            }
            return diff == 0 && b.Length > 0;
        }

        public JwtClaims ParseJWT(string authorization, string sharedSecret)
        {
            return ParseJWT(authorization, sharedSecret, true);
        }

        /// <summary>
        /// Passes check = false, so no secret is needed and the claims are returned without
        /// signature verification.
        /// </summary>
        public JwtClaims ParseJWT(string authorization)
        {
            return ParseJWT(authorization, null, false);
        }

        /// <summary>
        /// Walks a DER-encoded public key byte by byte, reading two-byte markers little-endian, and
        /// builds an RSA provider from the modulus and exponent found.
        /// </summary>
        private RSACryptoServiceProvider GetRSAFromPEM(string pem)
        {
            // Line breaks are removed first so header and footer can be tested as plain prefix and
            // suffix.
            var source = pem.Replace("\r", "").Replace("\n", "").Trim();
            if (!source.StartsWith("-----BEGIN PUBLIC KEY-----") || !source.EndsWith("-----END PUBLIC KEY-----"))
            {
                throw new InvalidAuthorizationString($"Invalid header or footer in pem: {pem}");
            }

            source = source.Replace("-----BEGIN PUBLIC KEY-----", "").Replace("-----END PUBLIC KEY-----", "").Trim();
            _logger.Trace("GetRSAFromPEM source (length = {1}): [{0}]", source, source.Length);
            var datax = SafeUnbase64(source);

            // --------- Set up stream to decode the asn.1 encoded RSA public key ------
            var mkmagiclogic = new byte[] {0x30, 0x0D, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 
                                        0xF7, 0x0D, 0x01, 0x01, 0x01, 0x05, 0x00};

            using (MemoryStream mem = new MemoryStream(datax))
            using (BinaryReader binr = new BinaryReader(mem))
            {
                try
                {
                    var seq = binr.ReadUInt16();
                    // Each accepted marker is followed by one or two length bytes, which are
                    // skipped because the lengths are not needed.
                    if (seq == 0x8130)
                        binr.ReadByte();
                    else if (seq == 0x8230)
                        binr.ReadInt16();
                    else
                        throw new InvalidAuthorizationString($"Invalid first mark in pem: {pem}");

                    var mk = (binr.ReadBytes(15));

                    // The prefix after the first marker must equal this 15-byte sequence exactly,
                    // or the key is rejected.
                    if (!mkmagiclogic.SequenceEqual(mk))
                        throw new InvalidAuthorizationString($"Invalid OID sequence in pem: {pem}");

                    seq = binr.ReadUInt16();
                    if (seq == 0x8103) //data read as little endian order (actual data order for Bit String is 03 81)
                        binr.ReadByte();
                    else if (seq == 0x8203)
                        binr.ReadInt16();
                    else
                        throw new InvalidAuthorizationString($"Invalid second mark in pem: {pem}");

                    var bt = binr.ReadByte();
                    if (bt != 0x00)
                        throw new InvalidAuthorizationString($"Invalid null byte after second mark in pem: {pem}");

                    seq = binr.ReadUInt16();

                    if (seq == 0x8130)
                        binr.ReadByte();
                    else if (seq == 0x8230)
                        binr.ReadInt16();
                    else
                        throw new InvalidAuthorizationString($"Invalid third mark in pem: {pem}");

                    seq = binr.ReadUInt16();
                    byte lowbyte=0x00;
                    byte highbyte = 0x00;

                    if (seq == 0x8102) //data read as little endian order (actual data order for Integer is 02 81)
                        lowbyte = binr.ReadByte();
                    else if (seq == 0x8202)
                    {
                        highbyte = binr.ReadByte();
                        lowbyte = binr.ReadByte();
                    }
                    else
                        throw new InvalidAuthorizationString($"Invalid last mark in pem: {pem}");
                    // The modulus length is highbyte * 256 + lowbyte; with highbyte 0x01 and
                    // lowbyte 0x01 this gives 257.
                    var modsize = BitConverter.ToInt32(new byte[] {lowbyte, highbyte, 0x00, 0x00}, 0);

                    // Peeks one byte and steps back, so the modulus is read from its first byte
                    // unless that byte is a 0x00 pad.
                    var firstbyte = binr.ReadByte();
                    binr.BaseStream.Seek(-1, SeekOrigin.Current);

                    if (firstbyte == 0x00)
                    {
                        binr.ReadByte();
                        // A leading 0x00 is skipped and not counted, so 257 declared bytes yield a
                        // 256-byte modulus.
                        modsize -= 1;
                    }

                    var modulus = (binr.ReadBytes(modsize));

                    // The exponent must follow as an integer; any other byte makes the method
                    // return null instead of throwing.
                    if (binr.ReadByte() != 0x02)
                        return null;

                    // One length byte, then that many exponent bytes.
                    int expbytes = (int)binr.ReadByte();
                    var exponent = (binr.ReadBytes(expbytes));

                    //---------  create RSACryptoServiceProvider instance and initialize with public key -----
                    var rsa = new RSACryptoServiceProvider();
                    RSAParameters rsaKeyInfo = new RSAParameters
                    {
                        Modulus = modulus,
                        Exponent = exponent,
                    };
                    rsa.ImportParameters(rsaKeyInfo);
                    return rsa;
                }
                catch (Exception)
                {
                    // Every failure inside the try, including the specific
                    // InvalidAuthorizationString thrown above, reaches callers as this single
                    // "Invalid pem" message.
                    throw new InvalidAuthorizationString($"Invalid pem: {pem}");
                }
            }
        }

        /// <summary>
        /// Checks a token signed with RS256 rather than a shared secret: the public key is located
        /// by the kid in the header and fetched over HTTP.
        /// </summary>
        public JwtClaims ParseInstallJWT(string authJWTToken, bool check)
        {
            _logger.Trace("ParseInstallJWT token = {0}", authJWTToken);
            if (string.IsNullOrEmpty(authJWTToken))
            {
                _logger.Trace($"Empty authorization string");
                throw new InvalidAuthorizationString("Empty authorization string.");
            }

            if (!authJWTToken.StartsWith("JWT "))
            {
                _logger.Trace("No a JWT mark in token = {0}", authJWTToken);
                throw new InvalidAuthorizationString($"Not a JWT string: {authJWTToken}");
            }

            var token = authJWTToken.Split(' ')[1];
            var parts = token.Split('.');
            if (parts.Length != 3)
            {
                _logger.Trace("Wrong format of token = {0}", authJWTToken);
                throw new InvalidAuthorizationString($"Invalid JWT string: {authJWTToken}");
            }

            var header64 = parts[0];
            var signing64 = parts[1];
            var signature64 = parts[2];

            // All three segments are decoded before the check, so malformed base64 in any of them
            // throws even when check is false.
            var jwtHeader64 = SafeUnbase64(header64);
            var jwtSigning64 = SafeUnbase64(signing64);
            var jwtSignature64 = SafeUnbase64(signature64);

            if (check)
            {
                var jwtHeaderStr = Encoding.UTF8.GetString(jwtHeader64);
                var jwtHeader = JsonSerializer.DeserializeFromString<JwtHeader>(jwtHeaderStr);
                if (jwtHeader.typ != "JWT" || jwtHeader.alg != "RS256")
                {
                    _logger.Trace("Invalid header in token = {0}", authJWTToken);
                    throw new InvalidAuthorizationString($"Invalid header: {jwtHeaderStr}");
                }

                if (string.IsNullOrEmpty(jwtHeader.kid))
                {
                    _logger.Trace("Kid is empty in token = {0}", authJWTToken);
                    throw new InvalidAuthorizationString($"kid is empty");
                }

                // The kid is escaped as one path segment, so characters such as '/' cannot change
                // which key URL is requested.
                var keyUrl = CONNECT_INSTALL_KEYS_URL + Uri.EscapeDataString(jwtHeader.kid);
                _logger.Trace("Getting pem from {0}", keyUrl);
                var request = WebRequest.CreateHttp(keyUrl);
                request.Method = "GET";
                request.Accept = "text/plain";
                string pem;
                using (var dataStream = request.GetResponse().GetResponseStream())
                {
                    if (dataStream != null)
                    {
                        using (var reader = new StreamReader(dataStream))
                        {
                            pem = reader.ReadToEnd();
                            _logger.Trace("ParseInstallJWT pem = {0}", pem);
                        }
                    }
                    else
                    {
                        _logger.Trace("Cannot get kid from url = {0}", keyUrl);
                        throw new InvalidAuthorizationString($"Invalid kid url: {keyUrl}");
                    }
                }

                _logger.Trace($"Getting RSA from pem");
                var rsa = GetRSAFromPEM(pem);
                // Verification is over the received base64url text "header.claims", matching how
                // the token was signed.
                var dataBytes = System.Text.Encoding.UTF8.GetBytes($"{header64}.{signing64}");


                // Uses PKCS#1 v1.5 padding with SHA-256, which is what the RS256 name denotes.
                if (!rsa.VerifyData(dataBytes, jwtSignature64, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1 ))
                {
                    _logger.Trace("Invalid signature in token = {0}", authJWTToken);
                    throw new InvalidAuthorizationString("Invalid signature");
                }
            }

            var claimsStr = Encoding.UTF8.GetString(jwtSigning64);
            return JsonSerializer.DeserializeFromString<JwtClaims>(claimsStr);
        }

        /// <summary>
        /// Serialises header and claims to JSON, base64url-encodes each, and appends the
        /// HMAC-SHA256 of "header.claims" to form a compact three-part token.
        /// </summary>
        public string CreateJWT(JwtClaims claims, string sharedSecret)
        {
            var header = new JwtHeader
            {
                typ = "JWT",
                alg = "HS256",
            };

            var headerJsonString = header.ToJson();
            var serializedHeader = SafeBase64(Encoding.UTF8.GetBytes(headerJsonString));
            var claimsJsonString = claims.ToJson();
            var serializedClaims = SafeBase64(Encoding.UTF8.GetBytes(claimsJsonString));
            var signingInput = serializedHeader + "." + serializedClaims;
            var signature = SignHmac256(signingInput, sharedSecret);

            return signingInput + "." + signature;
        }

        /// <summary>
        /// Signs a request: qsh binds the token to this method, path, query and form, and iss
        /// identifies the add-on, so a token copied to another request fails its hash check.
        /// </summary>
        public string CreateJWT(string method, Uri uri, string form, string pluginKey, string sharedSecret)
        {
            var time = GetTimePoint();
            var claims = new JwtClaims
            {
                iss = pluginKey,
                qsh = GetQueryStringHash(Canonical(method, uri, form)),
                iat = time,
                exp = time + TIMEOUT,
            };

            return CreateJWT(claims, sharedSecret);
        }

        /// <summary>
        /// One time point is taken and used both for the cache test and for the iat/exp of any new
        /// token, so the two agree.
        /// </summary>
        public string GetBearer(string jira, string user, string pluginKey, string oauthClientId, string sharedSecret)
        {
            var time = GetTimePoint();
            return Cached(jira, user, sharedSecret, time) ?? Created(jira, user, pluginKey, oauthClientId, sharedSecret, time);
        }

        /// <summary>
        /// kid is read only from incoming RS256 headers; tokens built here set just alg and typ.
        /// </summary>
        private class JwtHeader
        {
            public string alg { get; set; }
            public string typ { get; set; }
            public string kid { get; set; }
        }
    }
}
