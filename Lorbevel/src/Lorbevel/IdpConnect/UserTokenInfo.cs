/*
 * Holds the token data returned for a user (access token, refresh token, user ID and expiry) as an
 * immutable COM-visible object with a dual class interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UserTokenInfo
    {
        private readonly string _accessToken;
        /// <summary>
        /// Stored exactly as passed in the constructor; this class performs no conversion of the
        /// value or of its DateTimeKind.
        /// </summary>
        private readonly DateTime _expiresOn;
        private readonly string _refreshToken;
        private readonly string _userId;

        public UserTokenInfo(string accessToken, string refreshToken, string userId, DateTime expiresOn)
        {
            _accessToken = accessToken;
            _refreshToken = refreshToken;
            _userId = userId;
            _expiresOn = expiresOn;
        }

        public string AccessToken => _accessToken;

        public DateTime ExpiresOn => _expiresOn;

        public string RefreshToken => _refreshToken;

        public string UserId => _userId;
    }
}
