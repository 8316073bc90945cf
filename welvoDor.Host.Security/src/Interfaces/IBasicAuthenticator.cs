/*
 * Contract for authenticating web method calls. TryAuthenticate reports failure as false, while
 * CheckTrialAndLicense reports an expired license or trial by throwing.
 */
namespace welvoDor.Host.Security.Interfaces
{
    public interface IBasicAuthenticator
    {
        /// <summary>
        /// This method tries to authenticate the passed UserId and passcode.
        /// </summary>
        /// <param name="AuthenticationData"></param>
        /// <param name="WebMethodName"></param>
        /// <returns></returns>
        bool TryAuthenticate(Host.Security.AuthData AuthenticationData, string WebMethodName);

        void CheckTrialAndLicense(string appCode, int deptId);
    }
}
