/*
 * Runs IdpConnector.GetUserIdByAuthCode against a one-shot HttpListener on a free loopback port
 * that acts as the token endpoint. ExchangeCode points an AlmIdpClient at that listener and
 * answers its single request with a given status and JSON. An optional callback sees the posted
 * form and Authorization header. Jwt builds id tokens with a chosen audience and expiry. The tests
 * check the returned user id and the tokens and errors the connector stores.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Lorbevel.IdpConnect;
using Xunit;

namespace Lorbevel.Tests
{
    /// <summary>
    /// The OpenID Connect code exchange as the IdP connector runs it; the test plays the identity
    /// provider's token endpoint on a loopback HttpListener.
    /// </summary>
    public class IdpConnectTests
    {
        private const string Issuer = "https://idp.example.test";
        private const string ClientId = "lorbevel-ui";
        private static readonly Uri Callback = new Uri("https://alm.example.test/sso/callback");

        [Fact]
        public void AuthCodeIsExchangedForTheUserOfAValidIdToken()
        {
            // The audience is the client id and expiry is five minutes ahead, so this token passes
            // both checks that the theory below makes fail.
            var idToken = Jwt(ClientId, DateTimeOffset.UtcNow.AddMinutes(5));
            string body = null, authorization = null;
            // The callback captures the raw form body and the Authorization header of the single
            // request.
            var userId = ExchangeCode(200, "{\"access_token\":\"at-1\",\"token_type\":\"Bearer\",\"expires_in\":300,\"refresh_token\":\"rt-1\",\"id_token\":\"" + idToken + "\"}",
                                      out var connector, (b, a) => { body = b; authorization = a; });

            Assert.Equal("user-guid-1", userId);
            Assert.Null(connector.LastErrorAnswer);
            Assert.Equal("at-1", connector.CurrentAccessToken);
            Assert.Equal("rt-1", connector.LastUserInfoResponse.RefreshToken);
            // expires_in of 300 seconds becomes an absolute UTC time. The lower bound of 240
            // leaves up to a minute for the exchange, and the upper bound allows a second of
            // slack.
            Assert.InRange(connector.LastUserInfoResponse.ExpiresOn, DateTime.UtcNow.AddSeconds(240), DateTime.UtcNow.AddSeconds(301));
            var form = HttpUtility.ParseQueryString(body);
            // The form must hold exactly these three fields, in this order; the client credentials
            // travel in the header instead.
            Assert.Equal(new[] { "grant_type", "code", "redirect_uri" }, form.AllKeys);
            Assert.Equal("authorization_code", form["grant_type"]);
            Assert.Equal("code-42", form["code"]);
            Assert.Equal(Callback.ToString(), form["redirect_uri"]);
            // Basic authentication of "clientid:secret", UTF-8 encoded and then Base64.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":secret")), authorization);
        }

        /// <summary>
        /// One case has a foreign audience with a valid expiry; the other has the right audience
        /// and expired five minutes ago. Each reason must appear in the error description.
        /// </summary>
        [Theory]
        [InlineData("another-client", 5, "InvalidAudience")]
        [InlineData(ClientId, -5, "Expired")]
        public void IdTokenForAnotherClientOrExpiredIsRefused(string audience, int minutesToExpiry, string reason)
        {
            var idToken = Jwt(audience, DateTimeOffset.UtcNow.AddMinutes(minutesToExpiry));
            var userId = ExchangeCode(200, "{\"access_token\":\"at-1\",\"expires_in\":300,\"id_token\":\"" + idToken + "\"}", out var connector);

            Assert.Null(userId);
            // Although the endpoint answered 200, a refused id token leaves no user info stored
            // and sets the invalid_id_token error.
            Assert.Null(connector.LastUserInfoResponse);
            Assert.Equal("invalid_id_token", connector.LastErrorAnswer.Error);
            Assert.Contains(reason, connector.LastErrorAnswer.Description);
        }

        [Fact]
        public void ErrorDocumentOfTheTokenEndpointReachesTheCaller()
        {
            // The error and error_description fields of a 400 reply become the connector's
            // LastErrorAnswer.
            var userId = ExchangeCode(400, "{\"error\":\"invalid_grant\",\"error_description\":\"code expired\"}", out var connector);

            Assert.Null(userId);
            Assert.Equal("invalid_grant", connector.LastErrorAnswer.Error);
            Assert.Equal("code expired", connector.LastErrorAnswer.Description);
        }

        /// <summary>
        /// Runs GetUserIdByAuthCode("code-42") against a token endpoint that answers once with the given status and JSON.
        /// </summary>
        private static string ExchangeCode(int status, string json, out IdpConnector connector, Action<string, string> seen = null)
        {
            var port = FreePort();
            var listener = new HttpListener();
            // HttpListener prefixes must end in '/'; the /oauth/token path used below falls under
            // this prefix.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                // Serves exactly one request on a worker thread while the connector's call blocks;
                // GetContext waits until that request arrives.
                var server = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        // Passes the body and the header to the callback, if one is given, before
                        // the response is written.
                        seen?.Invoke(reader.ReadToEnd(), context.Request.Headers["Authorization"]);
                    }
                    var bytes = Encoding.UTF8.GetBytes(json);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });

                var endpoint = new Uri("http://127.0.0.1:" + port + "/oauth/token");
                // The token info and user URIs start with '/', so they resolve against the host
                // root of the same listener.
                var client = new AlmIdpClient(ClientId, "secret", Callback, endpoint, new Uri(endpoint, "/oauth/tokeninfo"), Issuer, new Uri(endpoint, "/api/v1/users/"));
                connector = new IdpConnector(client);
                var userId = connector.GetUserIdByAuthCode("code-42");
                // Waits up to ten seconds for the request; if the connector never called, the test
                // fails here instead of hanging.
                Assert.True(server.Wait(TimeSpan.FromSeconds(10)), "the token endpoint was not called");
                return userId;
            }
            finally
            {
                // Closing in finally frees the port and stops a GetContext that is still waiting
                // when the exchange threw.
                listener.Close();
            }
        }

        private static string Jwt(string audience, DateTimeOffset expires)
        {
            // The claims carry the fixed issuer, the subject user-guid-1 that the first test
            // expects back, the chosen audience, and exp in Unix seconds.
            var claims = "{\"iss\":\"" + Issuer + "\",\"sub\":\"user-guid-1\",\"aud\":\"" + audience + "\",\"exp\":" + expires.ToUnixTimeSeconds() + "}";
            // Header and claims are Base64url encoded and joined by dots, leaving the third part,
            // the signature slot, empty.
            return Base64Url("{\"alg\":\"none\"}") + "." + Base64Url(claims) + ".";
        }

        private static string Base64Url(string text)
        {
            // Base64url form: '=' padding is dropped, and '+' and '/' become '-' and '_'.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the probe reads it and stops, so the
            // HttpListener can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
