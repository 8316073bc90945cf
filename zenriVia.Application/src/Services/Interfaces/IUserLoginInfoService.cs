/*
 * Resolves LoginInfo from application code, email and password, with a variant also scoped to an
 * entity code.
 */
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface IUserLoginInfoService
    {
        LoginInfo GetLoginInfo(string AppCode, string Email, string Password);
        LoginInfo GetLoginInfoByEntity(string AppCode, string Email, string Password, string EntityCode);
    }
}
