/*
 * COM-visible interface, with a fixed Guid, for an identity-provider client: it takes an auth code
 * and returns a user id, exposes an access token that can be set, and looks up users by id or
 * email.
 */
using System;
using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect
{
    // Define a new interface that is visible to COM
    [ComVisible(true)]
    [Guid("78A1ED41-FE49-42F7-BD44-E9C54A20E933")]
    public interface IIdpConnector
    {
        string GetUserIdByAuthCode(string authCode);
        UserTokenInfo LastUserInfoResponse { get; }
        IdpErrorAnswer LastErrorAnswer { get; }
        string CurrentAccessToken { get; set; }

        User GetUserById(string guid);
        User GetUserByEmail(string email);
        string GetCurrentUserId();
    }
}
