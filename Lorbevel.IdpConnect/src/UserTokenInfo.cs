using System;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect
{
	/// <summary>
	/// Encapsulates information about user's authentication.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UserTokenInfo
	{
		/// <summary>
		/// Immutable snapshot of one token exchange, exposed to COM through an auto-dual class
		/// interface.
		/// </summary>
		private readonly string _accessToken;
		private readonly DateTime _expiresOn;
		private readonly string _refreshToken;
		private readonly string _userId;

		/// <summary>
		/// UserTokenInfo constructor.
		/// </summary>
		/// <param name="accessToken">Access token.</param>
		/// <param name="refreshToken">Refresh token.</param>
		/// <param name="userId">User ID (GUID).</param>
		/// <param name="expiresOn">DateTime indicating when the access token will expire.</param>
		public UserTokenInfo(string accessToken, string refreshToken, string userId, DateTime expiresOn)
		{
			// Values are stored as given without validation. The refresh token may be null if none
			// was issued.
			_accessToken = accessToken;
			_refreshToken = refreshToken;
			_userId = userId;
			_expiresOn = expiresOn;
		}

		/// <summary>
		/// Access token.
		/// </summary>
		public string AccessToken => _accessToken;

		/// <summary>
		/// DateTime when the access token will expire.
		/// </summary>
		public DateTime ExpiresOn => _expiresOn;

		/// <summary>
		/// Refresh token.
		/// </summary>
		public string RefreshToken => _refreshToken;

		/// <summary>
		/// User ID (GUID).
		/// </summary>
		public string UserId => _userId;
	}
}
