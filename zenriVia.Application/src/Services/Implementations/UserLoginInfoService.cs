/*
 * Resolves login details from an application code, email and password, optionally scoped to an
 * entity code, before any session credentials exist. Each method builds a minimal
 * AuthenticationData holding only AppCode for the Profiler. It then asks
 * PersonManager.GetLoginInfo for the result and rejects that result when DeptId, ProjId or UserId
 * is 0. Finally it runs the trial and license check for the returned DeptId.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class UserLoginInfoService : IUserLoginInfoService
    {

        #region "Public methods"

        public LoginInfo GetLoginInfo(string AppCode, string Email, string Password)
        {
            LoginInfo result;
            // Only AppCode is set, because no department or user is known until the lookup
            // returns.
            AuthenticationData objData = new AuthenticationData();
            objData.AppCode = AppCode;
            Profiler objProfiler = new Profiler("UserLoginInfoService.GetLoginInfo", objData);
            objProfiler.Start();
            try
            {
                // The same lookup GetLoginInfoByEntity makes, but with an empty entity code. The
                // check below uses the non-short-circuit |, so all three ids are compared. Any
                // zero, such as UserId 0 with nonzero DeptId and ProjId, throws
                // AuthenticationException, and the finally still finishes the profiler.
                result = PersonManager.GetLoginInfo(AppCode, Email, Password, "");

                //Validate user
                if (result.DeptId == 0 | result.ProjId == 0 | result.UserId == 0)
                    throw new AuthenticationException(MessageStrings.InvalidUser);

                //Check trial mode expiration and licensed users exceeded 
                PersonManager.CheckTrialAndLicense(AppCode, result.DeptId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        
        public LoginInfo GetLoginInfoByEntity(string AppCode, string Email, string Password, string EntityCode)
        {
            LoginInfo result;
            AuthenticationData objData = new AuthenticationData();
            objData.AppCode = AppCode;
            Profiler objProfiler = new Profiler("UserLoginInfoService.GetLoginInfoByEntity", objData);
            objProfiler.Start();
            try
            {
                // Same validation and license check as GetLoginInfo, but EntityCode is forwarded
                // to the lookup, and the returned DeptId is used for the license check.
                result = PersonManager.GetLoginInfo(AppCode, Email, Password, EntityCode);

                //Validate user
                if (result.DeptId == 0 | result.ProjId == 0 | result.UserId == 0)
                    throw new AuthenticationException(MessageStrings.InvalidUser);

                //Check trial mode expiration and licensed users exceeded 
                PersonManager.CheckTrialAndLicense(AppCode, result.DeptId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }


        #endregion

    }
}
