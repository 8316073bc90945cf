/*
 * Talks to the identity server's user API on top of the inherited OpenID Connect token client.
 * Each public Try method checks its arguments and throws on bad input before any request is sent.
 * It then passes a local function to the inherited WithExceptionHandling and returns that call's
 * outcome through its out parameters. The local functions capture the caller's arguments and call
 * private helpers. Each helper sends one HTTP request with a bearer token to an address resolved
 * against the stored users endpoint. The class's own state is only that endpoint, set once in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DataAccess.IDP;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.RestAccessControl.OpenIdConnect.Grants;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;
using ServiceStack.Text;

namespace Lorbevel.IdpConnect
{
	#pragma warning disable 1591

	/// <summary>
	/// Client for ALM's IDP server
	/// </summary>
	[ComVisible(false)]
	public class AlmIdpClient : TokenInfoCachingOpenIdConnectClient
	{
		/// <summary>
		/// This is the base for every user request. Keys and query strings are resolved against it
		/// as relative references, so its path needs a trailing slash to keep its last segment.
		/// </summary>
		private readonly Uri _usersEndpoint;

		/// <summary>
		/// IdpClient constructor.
		/// </summary>
		/// <param name="cliendId">Client Id for this client.</param>
		/// <param name="clientSecret">Client Secret for this client.</param>
		/// <param name="callbackUri">Callback Uri for this client.</param>
		/// <param name="tokenEndpoint">Uri of server's token endpoint. Must be a full Uri.</param>
		/// <param name="tokenInfoEndpoint">Uri of server's token info endpoint. Must be a full Uri.</param>
		/// <param name="issuerIdentifier">Issuer Identifier of the Authorization Server.</param>
		/// <param name="usersEndpoint">Uri composed with API version of server's user repository. Must be a full Uri.</param>
		public AlmIdpClient(string cliendId,
		                    string clientSecret,
		                    Uri callbackUri,
		                    Uri tokenEndpoint,
		                    Uri tokenInfoEndpoint,
		                    string issuerIdentifier,
		                    Uri usersEndpoint) : base(cliendId, clientSecret, callbackUri, tokenEndpoint, tokenInfoEndpoint, tokenInfoEndpoint, issuerIdentifier)
		{
			_usersEndpoint = usersEndpoint;
		}

		public virtual bool TryGetAllUsers(Paging paging, string accessToken, out List<IdpUser> users, out ErrorAnswer error)
		{
			return WithExceptionHandling<List<IdpUser>>(GetAllUsers, out users, out error);
			
			// Adapts the four-argument helper to the two-out-parameter shape that
			// WithExceptionHandling takes, capturing paging and accessToken.
			bool GetAllUsers(out List<IdpUser> res, out ErrorAnswer errorAnswer)
			{
				return this.GetAllUsers(paging, accessToken, out res, out errorAnswer);
			}
		}
		
		public virtual bool TryGetUserByIdOrEmail(string guidOrEmail, string accessToken, out IdpUser user, out ErrorAnswer error)
		{
			// Blank keys are rejected before any request is made, and the exception message is the
			// parameter name.
			if (string.IsNullOrWhiteSpace(guidOrEmail))
			{
				throw new ArgumentException("guidOrEmail");
			}

			return WithExceptionHandling<IdpUser>(GetUser, out user, out error);
			
			bool GetUser(out IdpUser res, out ErrorAnswer errorAnswer)
			{
				return GetUserByLookup(guidOrEmail, accessToken, out res, out errorAnswer);
			}
		}

		public virtual bool TryUpdateUser(IdpUser user, string accessToken, out IdpUser finalUser, out ErrorAnswer error)
		{
			if (user == null)
			{
				throw new ArgumentNullException(nameof(user));
			}

			// Both fields are needed because the guid forms the PATCH address and the email must
			// travel in the body.
			if (string.IsNullOrEmpty(user.guid) || string.IsNullOrEmpty(user.email))
			{
				throw new ArgumentException("User GUID and Email must not be empty.", nameof(user));
			}

			return WithExceptionHandling<IdpUser>(CallTheApi, out finalUser, out error);
			
			bool CallTheApi(out IdpUser res, out ErrorAnswer errorAnswer)
			{
				return CallUpdateUser(user, accessToken, out res, out errorAnswer);
			}
		}
		
		public virtual bool TryCreateUser(IdpUser user, string accessToken, out IdpUser createdUser, out ErrorAnswer error)
		{
			if (user == null)
			{
				throw new ArgumentNullException(nameof(user));
			}

			// Only null passes this check, so an empty-string guid is rejected as well.
			if (user.guid != null)
			{
				throw new ArgumentException("User GUID must be empty.", nameof(user));
			}

			// A user object whose password was never set is refused before anything is posted.
			if (!user.IsPasswordDirty)
			{
				throw new ArgumentException("User password must be set.", nameof(user));
			}

			return WithExceptionHandling<IdpUser>(CallTheApi, out createdUser, out error);
			
			bool CallTheApi(out IdpUser res, out ErrorAnswer errorAnswer)
			{
				return CallCreateUser(user, accessToken, out res, out errorAnswer);
			}
		}

		public virtual bool TryDeleteUser(string guid, string accessToken, out ErrorAnswer error)
		{
			if (guid == null)
			{
				throw new ArgumentNullException(nameof(guid));
			}

			// Null and blank are checked separately, so callers get ArgumentNullException for null
			// and ArgumentException for empty or whitespace.
			if (string.IsNullOrWhiteSpace(guid))
			{
				throw new ArgumentException("User GUID must not be empty.", nameof(guid));
			}

			// The helper always yields a null user, so that output is discarded and only the bool
			// and error reach the caller.
			return WithExceptionHandling<IdpUser>(CallTheApi, out _, out error);
			
			bool CallTheApi(out IdpUser res, out ErrorAnswer errorAnswer)
			{
				return CallDeleteUser(guid, accessToken, out res, out errorAnswer);
			}
		}

		private bool GetUserByLookup(string lookupKey, string accessToken, out IdpUser user, out ErrorAnswer error)
		{
			using (var webClient = new WebClient())
			{
				webClient.Headers[HttpRequestHeader.Accept] = "application/json";
				webClient.Headers[HttpRequestHeader.Authorization] = @"Bearer " + accessToken;

				// Only WebException is caught here, and it becomes a false result with the
				// exception message as detail. Other failures, such as a JSON parse error,
				// propagate.
				try
				{
					// For example, an endpoint path /v1/users/ with key abc requests
					// /v1/users/abc, but /v1/users without the slash would request /v1/abc.
					user = webClient.DownloadString(new Uri(_usersEndpoint, lookupKey)).FromJson<IdpUser>();
				}
				catch (WebException e)
				{
					user = null;
					error = new ErrorAnswer{ detail = e.Message };
					return false;
				}
			}

			error = null;
			return true;
		}

		private bool GetAllUsers(Paging paging, string accessToken, out List<IdpUser> users, out ErrorAnswer error)
		{
			using (var webClient = new WebClient())
			{
				webClient.Headers[HttpRequestHeader.Accept] = "application/json";
				webClient.Headers[HttpRequestHeader.Authorization] = @"Bearer " + accessToken;

				// Paging(20, 10) gives "?limit=10&offset=20", Paging(0, 10) gives "?limit=10&",
				// and Paging(5, null) gives "?offset=5".
				var queryString = @"?";
				// Paging.None is (0, null), and struct Equals compares the fields, so any paging
				// equal to it sends a bare "?".
				if (!paging.Equals(Paging.None))
				{
					if (paging.Limit != null)
					{
						queryString += $"limit={paging.Limit}&";
					}
					if (paging.Offset != 0)
					{
						queryString += $"offset={paging.Offset}";
					}
				}

				// A relative "?..." reference keeps the endpoint's path and replaces only its
				// query. The reply is parsed as a list wrapper whose Results are returned.
				users = webClient.DownloadString(new Uri(_usersEndpoint, queryString)).FromJson<IdpUserList>().Results;
			}
			
			// Success is reported whenever the request completed, because WebClient signals error
			// statuses by throwing.
			error = null;
			return true;
		}

		private bool CallCreateUser(IdpUser user, string accessToken, out IdpUser res, out ErrorAnswer errorAnswer)
		{
			// Posts the user, serialized as JSON, to the endpoint itself. The request filter adds
			// the headers, and no response filter is given.
			var jsonStr = _usersEndpoint.ToString().PostJsonToUrl(user, (req) =>
				{
					req.Accept = "application/json";
					req.Headers.Add(HttpRequestHeader.Authorization, $"Bearer {accessToken}");
				},
				null);

			res = jsonStr.FromJson<IdpUser>();
			
			errorAnswer = null;
			return true;
		}

		private bool CallUpdateUser(IdpUser user, string accessToken, out IdpUser res, out ErrorAnswer errorAnswer)
		{
			using (var webClient = new WebClient())
			{
				webClient.Headers[HttpRequestHeader.Accept] = "application/json";
				webClient.Headers[HttpRequestHeader.Authorization] = @"Bearer " + accessToken;
				webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
				// Sends a PATCH to the user's guid path with the whole user as JSON, and parses
				// the reply as the updated user.
				var jsonStr = webClient.UploadString(new Uri(_usersEndpoint, user.guid), "PATCH", user.ToJson());
				res = jsonStr.FromJson<IdpUser>();
			}

			errorAnswer = null;
			return true;
		}

		private bool CallDeleteUser(string guid, string accessToken, out IdpUser res, out ErrorAnswer errorAnswer)
		{
			using (var webClient = new WebClient())
			{
				webClient.Headers[HttpRequestHeader.Accept] = "application/json";
				webClient.Headers[HttpRequestHeader.Authorization] = @"Bearer " + accessToken;
				webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
				// Sends a DELETE with an empty body, and the reply body is ignored.
				webClient.UploadString(new Uri(_usersEndpoint, guid), "DELETE", string.Empty);
				res = null;
			}

			errorAnswer = null;
			return true;
		}
	}

	#pragma warning restore 1591
}
