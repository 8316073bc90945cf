using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Signs a user in and returns the login info; implemented by LoginInfoHelper.
    /// </summary>
    public interface ILoginInfoHelper
    {
        LoginInfo GetLoginInfo(string appCode, string email, string password, string entityCodeString = "");
    }
}
