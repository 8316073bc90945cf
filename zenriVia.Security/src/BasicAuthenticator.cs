/*
 * Decides whether a web-service call may proceed. It checks the application code, authenticates by
 * user id and passcode, and checks department and project membership. When the requested project
 * matches, it applies the user's extension restriction preferences to the called method.
 * TryAuthenticate reports most failures as false, but ValidateExtension signals denial by throwing
 * AuthenticationException.
 */
using System;
using zenriVia.Application.Exceptions;
using zenriVia.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
 
namespace zenriVia.Security
{
    public class BasicAuthenticator: IBasicAuthenticator
    {
        private readonly IMembershipManager securityService;
        private readonly IPreferenceManager preferenceManager;
        private readonly IGlobalSettingsProvider settingsProvider;
        public BasicAuthenticator(IMembershipManager SecurityService, IPreferenceManager PreferenceManager, IGlobalSettingsProvider SettingsProvider)
        {
            securityService = SecurityService;
            preferenceManager = PreferenceManager;
            settingsProvider = SettingsProvider;
        }

        #region IBasicAuthenticator Members

        public bool TryAuthenticate(AuthData AuthenticationData,string WebMethodName)
        {
            string PassCode = AuthenticationData.PassCode;
            int UserId = AuthenticationData.UserId;
            // Both sides are lower-cased, so the comparison ignores case. A mismatch rejects the
            // call before any credential lookup.
            if (!AuthenticationData.AppCode.ToLower().Equals(settingsProvider.AppCode.ToLower()))
            {
                return false;
            }
            UserInfo user;
            // Every exception from authentication, login-specific or not, becomes a false result.
            try
            {
                user = securityService.AuthenticateWithUserIdAndPassword(UserId, PassCode);
            }
            catch (UserLoginException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            if (user == null)
                return false;

            // Security Check
            bool userBasedAllowed = false;
            bool projectGroupBasedAllowed = false;
            // A department match sets the group flag; a nonzero project match also stops the loop.
            // With DeptId 5 and ProjId 0, any allowed project in department 5 passes with no
            // extension check. With ProjId 7 and no project 7 in department 5, the call is
            // rejected.
            foreach (var projectInfo in user.AllowedProjects)
            {
                if (projectInfo.DeptId == AuthenticationData.DeptId)
                {
                    projectGroupBasedAllowed = true;
                    if (projectInfo.ProjectId == AuthenticationData.ProjId && AuthenticationData.ProjId!=0)
                    {
                        userBasedAllowed = true;
                        break; 
                    }
                }
            }
            if (!projectGroupBasedAllowed)
            {
                return false;
            }
            if (userBasedAllowed)
            {
              // This can throw AuthenticationException, so the method can raise an exception here
              // instead of returning false.
              ValidateExtension(AuthenticationData.AppCode, AuthenticationData.DeptId, AuthenticationData.UserId, WebMethodName);
            }
            else if (AuthenticationData.ProjId != 0)
            {
                return false;
            }
           
            return true;
        }
        #endregion
        public void ValidateWithoutProjId()
        {
        }

        public void ValidateExtension(string AppCode,int DeptId, int UserId, string WebMethodName)
        {
            int intDeptId = DeptId;
            int intuserid = UserId;
            // Only preferences for this department and user, under either restriction code, are
            // read. Their values are joined, so a bracketed name in any one of them counts.
            var restrictExtension = preferenceManager.GetCollection(p => p.DeptId == intDeptId && (p.Code == "RestrictExtensions" || p.Code == ("Edition-" + "RestrictExtensions")) && p.UserId == intuserid);
            string restrictExtensions = "";
            foreach (Preference userPreference in restrictExtension)
            {
                restrictExtensions += userPreference.Value;
            }
            // When WebService is not restricted, the method returns at once and every method is
            // allowed.
            if (IsExtensionRestricted(restrictExtensions, "WebService"))
            {
                // This is true unless both automation bridge extensions are restricted.
                if (!IsExtensionRestricted(restrictExtensions,"AutomatedTestingBridgeQTP") || !IsExtensionRestricted(restrictExtensions,"AutomatedTestingBridgeTC"))
                {
                    // The method name is wrapped as "[name]" and searched for case-insensitively
                    // in the resource list.
                    if (Application.My.Resources.AllowedMethods.AutomationBridge.ToLower().Contains(string.Format("[{0}]",WebMethodName).ToLower()))
                    {
                        return;
                    }
                }
                if (!IsExtensionRestricted(restrictExtensions, "MSProjectPlugin"))
                {
                    if (Application.My.Resources.AllowedMethods.MSProjectPlugin.ToLower().Contains(string.Format("[{0}]", WebMethodName).ToLower()))
                    {
                        return;
                    }
                }
                if (!IsExtensionRestricted(restrictExtensions, "lorbevelSync.NET"))
                {
                    if (Application.My.Resources.AllowedMethods.psSync.ToLower().Contains(string.Format("[{0}]", WebMethodName).ToLower()))
                    {
                        return;
                    }
                }
                // Reached only when no unrestricted extension's list contains the method.
                throw new AuthenticationException(Application.My.Resources.MessageStrings.WebServiceNotEnabled);
            }
        }

        public bool IsExtensionRestricted(string RestrictExtensions, string ExtensionName)
        {
            string extensionText = "[" + ExtensionName + "]";
            // This is a case-sensitive substring search for "[name]". Given
            // "[WebService][MSProjectPlugin]" and "MSProjectPlugin" it returns true; an empty
            // string gives false.
            if (RestrictExtensions.IndexOf(extensionText) >= 0)
            {
                return true;
            }
            return false;
        }
    }
}
