/*
 * Declares the COM-visible identity-provider client contract: resolving user IDs from an auth code
 * or the current session, fetching users by ID or email, and exposing token and error state.
 */
using System.Runtime.InteropServices;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect
{

    [Guid("78A1ED41-FE49-42F7-BD44-E9C54A20E933")]
    [ComVisible(true)]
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
