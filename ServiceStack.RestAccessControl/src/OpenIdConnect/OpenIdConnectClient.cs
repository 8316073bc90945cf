/*
 * Talks to an OpenID Connect provider on behalf of a client. The public Try methods check their
 * arguments, then pass a local function that captures them to WithExceptionHandling. That wrapper
 * turns web, id-token and parse failures into an ErrorAnswer and false. RequestToken posts the
 * grant as a form with Basic client credentials, and RequestTokenInfo sends a Bearer token. Both
 * deserialize the JSON answer and fall back to the endpoint's error document when the expected
 * token is missing. Any id token goes through ParseAndValidateIdToken, whose throw the same
 * wrapper converts.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using ServiceStack.RestAccessControl.OpenIdConnect.Grants;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;
using ServiceStack.Text;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    /// <summary>
    /// OpenID Connect relying-party client: sends grants to the token endpoint (client
    /// authenticated with HTTP Basic), asks the token info endpoint about access tokens and checks
    /// the id tokens it gets back against the configured issuer and client id.
    /// </summary>
    public class OpenIdConnectClient : IOpenIdConnectClient
    {
        /// <summary>
        /// A call that reports its result and error through out parameters.
        /// </summary>
        protected delegate Boolean TryFunc<T>(out T result, out ErrorAnswer error);

        private readonly String _clientId;
        private readonly String _clientSecret;
        /// <summary>
        /// When null or empty, id tokens are not checked against an issuer.
        /// </summary>
        private readonly String _issuerIdentifier;
        /// <summary>
        /// Built once from the constructor's endpoints and exposed through Uris; this class only
        /// stores the callback and user info endpoints and never calls them.
        /// </summary>
        private readonly OpenIdConnectUris _uris;

        public OpenIdConnectClient(String clientId,
                                   String clientSecret,
                                   Uri callbackUri,
                                   Uri tokenEndpoint,
                                   Uri tokenInfoEndpoint,
                                   Uri userInfoEndpoint,
                                   String issuerIdentifier)
        {
            // Only the token endpoint is required here; the token info endpoint is checked when
            // TryGetTokenInfo is called.
            if (tokenEndpoint == null)
            {
                throw new ArgumentNullException("tokenEndpoint");
            }

            _clientId = clientId;
            _clientSecret = clientSecret;
            _issuerIdentifier = issuerIdentifier;
            _uris = new OpenIdConnectUris(callbackUri, tokenEndpoint, tokenInfoEndpoint, userInfoEndpoint);
        }

        public OpenIdConnectUris Uris
        {
            get { return _uris; }
        }

        protected String ClientId
        {
            get { return _clientId; }
        }

        public virtual Boolean TryGetTokenEndpointResult(IOAuthGrant grant, out TokenEndpointAnswer result, out ErrorAnswer error)
        {
            // Argument errors are thrown before WithExceptionHandling runs, so they reach the
            // caller as exceptions instead of as an ErrorAnswer.
            if (grant == null)
            {
                throw new ArgumentNullException("grant");
            }

            return WithExceptionHandling<TokenEndpointAnswer>(CallTokenEndpoint, out result, out error);

            // Adapts RequestToken to the TryFunc shape; the grant is captured from the enclosing
            // call.
            Boolean CallTokenEndpoint(out TokenEndpointAnswer answer, out ErrorAnswer errorAnswer)
            {
                return RequestToken(grant, out answer, out errorAnswer);
            }
        }

        public virtual Boolean TryGetTokenInfo(String accessToken, out TokenInfoAnswer tokenInfo, out ErrorAnswer error)
        {
            if (String.IsNullOrWhiteSpace(accessToken))
            {
                throw new ArgumentException("The access token must not be empty.", "accessToken");
            }

            // Thrown outside the wrapper, so a client built without this endpoint throws on every
            // call.
            if (_uris.TokenInfoEndpoint == null)
            {
                throw new InvalidOperationException("No token info endpoint is configured.");
            }

            return WithExceptionHandling<TokenInfoAnswer>(CallTokenInfoEndpoint, out tokenInfo, out error);

            Boolean CallTokenInfoEndpoint(out TokenInfoAnswer answer, out ErrorAnswer errorAnswer)
            {
                return RequestTokenInfo(accessToken, out answer, out errorAnswer);
            }
        }

        /// <summary>
        /// Runs the call and turns the failures of a remote call into an error answer: an HTTP error
        /// carries the endpoint's own error document when it sent one, other failures their
        /// message in detail.
        /// </summary>
        protected Boolean WithExceptionHandling<T>(TryFunc<T> func, out T result, out ErrorAnswer error)
        {
            // Only the four exception types below are converted; any other exception from the call
            // propagates unchanged. On every converted failure the result is default(T).
            try
            {
                return func(out result, out error);
            }
            catch (WebException e)
            {
                result = default(T);
                error = ReadErrorAnswer(e);
                return false;
            }
            catch (InvalidIdTokenException e)
            {
                result = default(T);
                // An id token that fails parsing or validation is reported with the fixed code
                // invalid_id_token and its message in both description and detail.
                error = new ErrorAnswer { error = "invalid_id_token", error_description = e.Message, detail = e.Message };
                return false;
            }
            catch (FormatException e)
            {
                // These failures carry only the exception message, with no error code.
                result = default(T);
                error = new ErrorAnswer { detail = e.Message };
                return false;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                result = default(T);
                error = new ErrorAnswer { detail = e.Message };
                return false;
            }
        }

        /// <summary>
        /// Reads the id token of an answer and checks it; throws <see cref="InvalidIdTokenException"/>
        /// when a check fails.
        /// </summary>
        protected IdToken ParseAndValidateIdToken(String idToken)
        {
            var parsed = IdToken.Parse(idToken);
            // Uses the configured issuer and client id and the current UTC clock; an empty issuer
            // or client id turns that check off.
            var validation = parsed.Validate(_issuerIdentifier, _clientId, DateTime.UtcNow);
            if (validation != IdTokenValidationResult.Valid)
            {
                // The message embeds the enum name, for example "The id token is not valid:
                // Expired.", and the exception keeps the parsed token.
                throw new InvalidIdTokenException("The id token is not valid: " + validation + ".", validation, parsed);
            }
            return parsed;
        }

        private Boolean RequestToken(IOAuthGrant grant, out TokenEndpointAnswer answer, out ErrorAnswer error)
        {
            var body = new StringBuilder();
            var values = grant.ToNameValueCollection();
            // Encodes each field as key=value joined by '&'. For example, code "a b" gives
            // grant_type=authorization_code&code=a+b, because HttpUtility.UrlEncode turns a space
            // into '+'. A null value is sent as an empty field.
            foreach (String key in values.AllKeys)
            {
                if (body.Length > 0)
                {
                    body.Append('&');
                }
                body.Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(values[key] ?? String.Empty));
            }

            String json;
            using (var webClient = new WebClient())
            {
                webClient.Encoding = Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.Accept] = "application/json";
                webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // The client id and secret are form-encoded before being joined with ':' and
                // base64-encoded, so a ':' in the id cannot split the pair. A null id or secret
                // becomes empty.
                webClient.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(HttpUtility.UrlEncode(_clientId ?? String.Empty) + ":" + HttpUtility.UrlEncode(_clientSecret ?? String.Empty)));
                // A non-success status makes UploadString throw WebException, which the wrapper
                // turns into the endpoint's error document.
                json = webClient.UploadString(_uris.TokenEndpoint, "POST", body.ToString());
            }

            answer = json.FromJson<TokenEndpointAnswer>();
            // A successful status without an access token counts as a failure. The body's error
            // document is returned when it has an error member; otherwise a fixed detail is used.
            if (answer == null || String.IsNullOrEmpty(answer.access_token))
            {
                answer = null;
                error = ParseErrorAnswer(json) ?? new ErrorAnswer { detail = "The token endpoint returned no access token." };
                return false;
            }

            // Expiry is measured from the local clock on arrival: expires_in 3600 gives now plus
            // one hour, and a missing expires_in gives now.
            answer.ExpiresOn = DateTime.UtcNow.AddSeconds(answer.expires_in);
            if (!String.IsNullOrEmpty(answer.id_token))
            {
                // An id token that is present but fails validation throws, so the whole call fails
                // even though an access token arrived.
                answer.id_token_object = ParseAndValidateIdToken(answer.id_token);
            }

            error = null;
            return true;
        }

        private Boolean RequestTokenInfo(String accessToken, out TokenInfoAnswer answer, out ErrorAnswer error)
        {
            String json;
            using (var webClient = new WebClient())
            {
                webClient.Encoding = Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.Accept] = "application/json";
                webClient.Headers[HttpRequestHeader.Authorization] = "Bearer " + accessToken;
                json = webClient.DownloadString(_uris.TokenInfoEndpoint);
            }

            answer = json.FromJson<TokenInfoAnswer>();
            // A token info answer counts as successful only when it has an id token, and that id
            // token is always validated.
            if (answer == null || String.IsNullOrEmpty(answer.id_token))
            {
                answer = null;
                error = ParseErrorAnswer(json) ?? new ErrorAnswer { detail = "The token info endpoint returned no id token." };
                return false;
            }

            answer.id_token_object = ParseAndValidateIdToken(answer.id_token);
            error = null;
            return true;
        }

        private static ErrorAnswer ReadErrorAnswer(WebException e)
        {
            var response = e.Response;
            if (response != null)
            {
                try
                {
                    // The error body is read from the HTTP response attached to the exception; any
                    // failure while reading or parsing it is swallowed.
                    using (var stream = response.GetResponseStream())
                    using (var reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        var parsed = ParseErrorAnswer(reader.ReadToEnd());
                        if (parsed != null)
                        {
                            // The endpoint's own detail is kept; only a missing one is filled with
                            // the exception message.
                            parsed.detail = parsed.detail ?? e.Message;
                            return parsed;
                        }
                    }
                }
                catch (Exception)
                {
                    // The body is not an error document; the exception message is reported instead.
                }
            }

            // Reached when there is no response, such as after a connection failure, or no usable
            // error document; only the exception message is reported.
            return new ErrorAnswer { detail = e.Message };
        }

        private static ErrorAnswer ParseErrorAnswer(String json)
        {
            // Empty bodies and bodies that are not JSON objects, such as an HTML error page, are
            // never handed to the deserializer.
            if (String.IsNullOrWhiteSpace(json) || !json.TrimStart().StartsWith("{"))
            {
                return null;
            }

            var answer = json.FromJson<ErrorAnswer>();
            // A JSON object without an error member is not treated as an error document, so
            // callers fall back to their own message.
            return answer != null && answer.error != null ? answer : null;
        }
    }
}
