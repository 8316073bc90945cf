using System;
using welnoVo.Authorization.DTO;

namespace welnoVo.Authorization.Contracts
{
    /// <summary>
    /// Atlassian Connect JWT: HS256 request tokens with a query string hash, install-token checks
    /// and OAuth bearer tokens for user impersonation.
    /// </summary>
    public interface IJiraJWTAuthentificator
    {
        long GetTimePoint();

        DateTime GetTime(long timePoint);

        JwtClaims ParseJWT(string authorization, string sharedSecret, bool check);

        JwtClaims ParseJWT(string authorization, string sharedSecret);

        JwtClaims ParseJWT(string authorization);

        JwtClaims ParseInstallJWT(string authJWTToken, bool check);

        string CreateJWT(JwtClaims claims, string sharedSecret);

        string CreateJWT(string method, Uri uri, string form, string pluginKey, string sharedSecret);

        string GetBearer(string jira, string user, string pluginKey, string oauthClientId, string sharedSecret);
    }
}
