using System;
using System.Net.Mail;
using System.Runtime.InteropServices;
using AutoMapper;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.RestAccessControl.OpenIdConnect.Grants;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;
using Lorbevel.IdpConnect.DataAccess.IDP;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect
{
	/// <summary>
	/// Client-side connector for Idp Server.
	/// </summary>	
	[ComVisible(true)]
	public class IdpConnector : IIdpConnector
	{
		private readonly AlmIdpClient _client;
		/// <summary>
		/// Reset to null after every successful server call, so it only describes the latest
		/// failure.
		/// </summary>
		private IdpErrorAnswer _lastErrorAnswer;
		private string _currentAccessToken;
		private UserTokenInfo _lastUserInfoResponse;
		private readonly IMapper _mapper;

		/// <summary>
		/// IDP connector instance.
		/// </summary>
		/// <param name="client">AlmIdpClient.</param>
		public IdpConnector(AlmIdpClient client)
		{
			_client = client;
			// Each connector builds its own mapper from the profile; no global AutoMapper state
			// is shared with other users of AutoMapper in the process.
			_mapper = new MapperConfiguration(cfg => cfg.AddProfile<UserMapping>()).CreateMapper();
		}

		/// <summary>
		/// Tries to get a user ID by a call to the token endpoint, in exchange for an auth code.
		/// </summary>
		/// <param name="authCode">Auth code previously issues by the server.</param>
		/// <returns>User's GUID in case of success, or null in case of error.</returns>
		public string GetUserIdByAuthCode(string authCode)
		{
			// Cleared first, so a failed exchange leaves no stale token info from an earlier call.
			_lastUserInfoResponse = null;
			// Exchanges the code together with the callback URI configured on the client.
			if (_client.TryGetTokenEndpointResult(new AuthorizationCodeGrant(authCode, _client.Uris.CallbackUri),
			                                      out TokenEndpointAnswer res,
			                                      out var error))
			{
				_lastUserInfoResponse = CreateUserTokenInfo(res);
				// Goes through the setter, so a blank access_token from the server throws
				// ArgumentException.
				CurrentAccessToken = res.access_token;
				_lastErrorAnswer = null;
				return _lastUserInfoResponse.UserId;
			}

			_lastErrorAnswer = CreateErrorAnswer(error);
			return null;
		}

		/// <summary>
		/// Gets user ID by a call to the token info endpoint, using the current access token supplied by the CurrentAccessToken property.
		/// </summary>
		/// <returns>User's GUID in case of success, or null in case of error.</returns>
		public string GetCurrentUserId()
		{
			if (CurrentAccessToken == null)
			{
				throw new InvalidOperationException("Current access token must be set.");
			}

			// The subject claim of the id token is taken as the user's GUID.
			if (_client.TryGetTokenInfo(_currentAccessToken, out var info, out var error))
			{
				_lastErrorAnswer = null;
				return info.id_token_object.sub;
			}

			_lastErrorAnswer = CreateErrorAnswer(error);
			return null;
		}

		/// <summary>
		/// Contains the last error answer returned by the server.
		/// </summary>
		public IdpErrorAnswer LastErrorAnswer => _lastErrorAnswer;

		/// <summary>
		/// Last user info response returned by the server.
		/// </summary>
		public UserTokenInfo LastUserInfoResponse => _lastUserInfoResponse;

		/// <summary>
		/// Current access token. Must be set for server calls.
		/// </summary>
		public string CurrentAccessToken
		{
			get => _currentAccessToken;
			set
			{
				// Whitespace or null is rejected, so once set the token can never be cleared back
				// to null.
				if (string.IsNullOrWhiteSpace(value))
				{
					throw new ArgumentException("Invalid access token was supplied.");
				}

				_currentAccessToken = value;
			}
		}
		
		public User GetUserById(string guid)
		{
			if (string.IsNullOrWhiteSpace(guid))
			{
				throw new ArgumentException("Invalid GUID supplied", nameof(guid));
			}

			return GetUserByIdOrEmail(guid);
		}
		
		public User GetUserByEmail(string email)
		{
			try
			{
				// Used only as a format check. A null or malformed address is rethrown as
				// ArgumentException.
				new MailAddress(email);
			}
			catch (Exception)
			{
				throw new ArgumentException("Invalid e-mail address supplied.", nameof(email));
			}

			return GetUserByIdOrEmail(email);
		}

		private User GetUserByIdOrEmail(string guidOrEmail)
		{
			if (CurrentAccessToken == null)
			{
				throw new InvalidOperationException("Current access token must be set.");
			}

			if (_client.TryGetUserByIdOrEmail(guidOrEmail, CurrentAccessToken, out var user, out var error))
			{
				_lastErrorAnswer = null;
				// Relies on the UserMapping profile registered in the constructor.
				return _mapper.Map<User>(user);
			}

			_lastErrorAnswer = CreateErrorAnswer(error);
			return null;
		}

		private static IdpErrorAnswer CreateErrorAnswer(ErrorAnswer errorAnswer)
		{
			// Falls back to detail when no OAuth error code is present, such as after a caught
			// WebException.
			return new IdpErrorAnswer(errorAnswer.error ?? errorAnswer.detail,
			                          errorAnswer.error_description,
			                          errorAnswer.error_uri,
			                          errorAnswer.state);
		}

		private UserTokenInfo CreateUserTokenInfo(TokenEndpointAnswer answer)
		{
			// The user ID is the id token's sub claim, and the expiry comes from the answer's
			// ExpiresOn.
			return new UserTokenInfo(answer.access_token, answer.refresh_token, answer.id_token_object.sub, answer.ExpiresOn);
		}
	}
}
