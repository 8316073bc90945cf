/*
 * Checks a login and password and, on success, hands back the user's info.
 */
using ServiceStack.RestAccessControl.OpenIdConnect;

namespace ServiceStack.RestAccessControl.RestAuth.Basic
{
    public interface IBasicUserCredentialsValidator
    {
        bool Validate(string login, string password, out UserInfo userId);
    }
}
