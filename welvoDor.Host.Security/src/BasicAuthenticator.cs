/*
 * Authenticates web service calls. TryAuthenticate checks the app code against the global setting,
 * verifies the user id and passcode through the membership manager, and confirms the user's
 * allowed projects cover the requested department and, when nonzero, the project. Only after a
 * project match does it call ValidateExtension, which builds a restriction string from the user's
 * preferences and throws AuthenticationException unless the method sits in the list of an
 * unrestricted extension. CheckTrialAndLicense is separate and throws AccessDeniedException when
 * the evaluation license or the department's trial has expired. TryAuthenticate reports failure as
 * false, while the other two checks throw.
 */
using System;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using ServiceStack.ServiceClient.Web;
using System.Linq;
using ZALNETIA.Core.Contracts.Repository;

namespace welvoDor.Host.Security
{
    public class BasicAuthenticator : IBasicAuthenticator
    {
        private readonly IMembershipManager securityService;
        private readonly IPreferenceManager preferenceManager;
        private readonly ZALNETIA.Common.Contracts.IGlobalSettingsProvider settingsProvider;
        private readonly IValidationRepository _validationRepository;
        private readonly IDeptAppRepository _deptAppRepository;

        public BasicAuthenticator(IMembershipManager SecurityService, IPreferenceManager PreferenceManager,
            ZALNETIA.Common.Contracts.IGlobalSettingsProvider SettingsProvider,
            IValidationRepository validationRepository,
            IDeptAppRepository deptAppRepository)
        {
            this.securityService = SecurityService;
            this.preferenceManager = PreferenceManager;
            this.settingsProvider = SettingsProvider;
            _validationRepository = validationRepository;
            _deptAppRepository = deptAppRepository;
        }

        /// <summary>
        /// Returns false at the first failing step. The app code check lowercases both sides, so
        /// "ABC" matches a setting of "abc".
        /// </summary>
        public bool TryAuthenticate(AuthData AuthenticationData, string WebMethodName)
        {
            string PassCode = AuthenticationData.PassCode;
            int UserId = AuthenticationData.UserId;
            //first validate the AppCode sent.
            if (!AuthenticationData.AppCode.ToLower().Equals(settingsProvider.AppCode.ToLower()))
            {
                //This is not the correct App Code.
                return false;
            }

            //The AppCode is OK. Now we will validate the passcode
            ZALNETIA.Common.Security.UserInfo userInfo;
            // Every exception from the membership call becomes false, not only login failures.
            try
            {
                userInfo = securityService.AuthenticateWithUserIdAndPassword(UserId, PassCode);
            }
            catch (ZALNETIA.Common.Exceptions.UserLoginException)
            {
                //This is not the correct User login.
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }

            // A null result means no user matched the id and passcode.
            if (userInfo == null)
            {
                //We were unable to find the user with the given id and password
                return false;
            }

            //We need to make sure user has access to the prj sent.
            bool ProjAccessValidated = false;
            bool DeptAccessValidated = false;
            // Finding the department sets DeptAccessValidated even if no project matches. Example:
            // the allowed projects are (Dept 5, Proj 9) and (Dept 5, Proj 0). A request for Dept
            // 5, Proj 9 sets both flags. A request for Dept 5, Proj 0 sets only the department
            // flag, because of the ProjId != 0 guard.
            foreach (var proj in userInfo.AllowedProjects)
            {
                if (proj.DeptId == AuthenticationData.DeptId)
                {
                    //We got the correct Dept
                    DeptAccessValidated = true;
                    if (proj.ProjectId == AuthenticationData.ProjId)
                    {
                        if (AuthenticationData.ProjId != 0)
                        {
                            //We got the correct project.
                            ProjAccessValidated = true;
                            // Stops at the first exact department-and-project match.
                            break;
                        }
                    }
                }
            }

            if (!DeptAccessValidated)
            {
                //The user has no access to the requested department.
                return false;
            }

            //If we had a correct DeptId and no PrjId we may be in the DeptLevel Web Service.
            if (DeptAccessValidated)
            {
                // With ProjId 0 the project flag is never set, so neither branch runs and the call
                // succeeds without the extension check. A rejected extension throws here rather
                // than returning false.
                if (ProjAccessValidated)
                {
                    //Now we need to see if this extension is restricted.
                    ValidateExtension(AuthenticationData.AppCode, AuthenticationData.DeptId, AuthenticationData.UserId, WebMethodName);
                }
                else if (AuthenticationData.ProjId != 0)
                {
                    //The user has no access to the requested project.
                    return false;
                }
            }
            // Reached for department-level calls and for matched projects that passed
            // ValidateExtension.
            return true;
        }

        public void ValidateWithoutProjId()
        {
        }

        /// <summary>
        /// Restrictions are looked up by department and user only; AppCode is not used.
        /// </summary>
        public void ValidateExtension(string AppCode, int DeptId, int UserId, string WebMethodName)
        {
            int intDeptId = DeptId;
            int intUserId = UserId;

            // Both preference codes feed one restriction string.
            var prefs =
                preferenceManager.GetCollection(p => p.DeptId == intDeptId && (p.Code == "RestrictExtensions" || p.Code == "Edition-RestrictExtensions")
                                                    && p.UserId == intUserId);

            string RestrictExtensions = "";

            foreach (var preference in prefs)
            {
                // Values are concatenated: "[WebService]" and "[MSProjectPlugin]" give
                // "[WebService][MSProjectPlugin]", so either tag can be found. With no preferences
                // nothing is found and the method returns without throwing.
                RestrictExtensions += preference.Value;
            }
            //First we check if the Web Service is restricted
            if (IsExtensionRestricted(RestrictExtensions, "WebService"))
            {
                //the Web Service Extension is restricted
                //Now we need to check if the Method Name is part of the list of allowed stuff.

                //Check if this is the Tf Event Sink.
                if (IsExtensionRestricted(RestrictExtensions, "AutomatedTestingBridgeQTP") == false || IsExtensionRestricted(RestrictExtensions, "AutomatedTestingBridgeTC") == false)
                {
                    // The brackets force a whole-name match. "Bugs_Load" becomes "[bugs_load]",
                    // which is found in psSync. A partial name such as "Bugs_Lo" becomes
                    // "[bugs_lo]", which appears in no list. Lowercasing makes the method name
                    // case-insensitive.
                    if (AllowedMethods.AutomationBridge.ToLower().Contains(string.Format("[{0}]", WebMethodName).ToLower()))
                    {
                        // Returning without an exception means the call is allowed.
                        return;
                    }
                }
                //Check if this is for ms project
                if (IsExtensionRestricted(RestrictExtensions, "MSProjectPlugin") == false)
                {
                    if (AllowedMethods.MSProjectPlugin.ToLower().Contains(string.Format("[{0}]", WebMethodName).ToLower()))
                    {
                        return;
                    }
                }
                //Check if this is for ps Sync
                if (IsExtensionRestricted(RestrictExtensions, "lorbevelSync.NET") == false)
                {
                    if (AllowedMethods.psSync.ToLower().Contains(string.Format("[{0}]", WebMethodName).ToLower()))
                    {
                        return;
                    }
                }


                // Reached only when the web service is restricted and the method is in no list of
                // an unrestricted extension.
                throw new AuthenticationException("This edition of QAComplete does not allow accessing the Web Services API");
            }
        }

        /// <summary>
        /// Unlike the method-name checks, this search is case-sensitive. The brackets keep
        /// "[WebService]" from matching a longer tag such as "[WebServiceX]".
        /// </summary>
        public bool IsExtensionRestricted(string RestrictExtensions, string ExtensionName)
        {
            string SearchExtName = "[" + ExtensionName + "]";
            //Check if the extnsionName exists in the RestirctedExts
            if (RestrictExtensions.IndexOf(SearchExtName) >= 0)
            {
                //restricted
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs two independent checks, and either may throw. A normal return means neither has
        /// expired.
        /// </summary>
        public void CheckTrialAndLicense(string appCode, int deptId)
        {
            // Get eval license info
            var validation = (_validationRepository.GetCollection(x => x.AppCode == appCode
               //case when isnull(Projectid,0) = 0 
               && x.ProjectId == 0
               && x.ValidationType == "POC_Eval" && x.IsActive == true)
               // order by SortOrder, Code
               .OrderBy(x => x.SortOrder).ThenBy(x => x.Code)).FirstOrDefault();

            // The chosen record is the active POC_Eval entry for this app code with ProjectId 0,
            // taking the lowest SortOrder and then Code. If there is none, the license check is
            // skipped.
            if (null != validation)
            {
                // validation object contains expiration date
                DateTime expDate;
                // Description holds the expiry. Text that does not parse as a date is ignored
                // rather than treated as expired.
                if (DateTime.TryParse(validation.Description, out expDate))
                {
                    // Compared against local time; an expiry equal to now already counts as
                    // expired.
                    if (expDate <= DateTime.Now)
                    {
                        throw new ZALNETIA.Common.Exceptions.AccessDeniedException(
                            "[EnterpriseLicenseExpired]Your license has expired.");
                    }
                }
            }

            // Get trial info
            if (deptId > 0)
            {
                // Get trial expiration
                var deptApp = _deptAppRepository.GetByDeptId(deptId);

                // A department with no record skips the trial check.
                if (null != deptApp)
                {
                    string expiredMessage = "[TrialExpired]Your trial has expired";

                    // Only non-exempt trial departments get the dated message; the format "ddd
                    // MM/dd/yy" shows the weekday and a short date.
                    if (deptApp.CCNbr == "Trial" && !deptApp.IsBillingExempt)
                    {
                        expiredMessage = string.Format("[TrialExpiredOn]Your trial expired on {0}.",
                            deptApp.CCExpireDate.ToString("ddd MM/dd/yy"));
                    }

                    // This check runs whatever CCNbr holds, so any department whose CCExpireDate
                    // has passed is rejected.
                    if (deptApp.CCExpireDate <= DateTime.Now)
                    {
                        throw new ZALNETIA.Common.Exceptions.AccessDeniedException(expiredMessage);
                    }
                }
            }
        }
    }
}
