/*
 * Answers preference queries and writes for the caller's department and project. Each public Any
 * handler passes its request to ExecuteRequest under a constant method name, then wraps its work
 * in a Profiler named "Service." plus that name, started first and finished in a finally block.
 * The two restriction checks share IsRestricted, which looks for a bracketed name in
 * department-level preference lists. The project handlers read or add Preference rows keyed by
 * Code, always taking app, project, department and user from the request's authentication data
 * rather than the request body.
 */
using System;
using System.Linq;
using welvoDor.Service.Profiler;
using ServiceStack.ServiceInterface;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.Preference;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
namespace welvoDor.Service.Services
{
    public class PreferenceService : SecureRequestServiceBase
    {
        /// <summary>
        /// Only handed to each Profiler; no handler here calls it directly.
        /// </summary>
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IPreferenceManager _preferenceManager;

        public PreferenceService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, IPerfLogsManager perfLogsManager, IPreferenceManager preferenceManager)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _preferenceManager = preferenceManager;
        }

        public Preferences_IsEntityRestrictedResponse Any(Preferences_IsEntityRestricted request)
        {
            const string webMethodName = "Preferences_IsEntityRestricted";

            return ExecuteRequest(request, webMethodName, r =>
            {
                // The profiler label comes from the constant, e.g.
                // "Service.Preferences_IsEntityRestricted".
                var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Entity names are checked against the department's "RestrictEntities" list
                    // and then its edition-specific variant.
                    var result = IsRestricted(r.AuthenticationData.DeptId, r.EntityName, "RestrictEntities");
                    return new Preferences_IsEntityRestrictedResponse { Result = result };
                }
                finally
                {
                    // Finishing in finally still closes the profiler when the preference lookup
                    // throws.
                    profiler.Finish();
                }
            });
        }

        public Preferences_IsExtensionRestrictedResponse Any(Preferences_IsExtensionRestricted request)
        {
            const string webMethodName = "Preferences_IsExtensionRestricted";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Same two-step lookup as the entity check, but against the
                    // "RestrictExtensions" preference code.
                    var result = IsRestricted(r.AuthenticationData.DeptId, r.ExtensionName, "RestrictExtensions");
                    return new Preferences_IsExtensionRestrictedResponse { Result = result };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
        
        /// <summary>
        /// Returns true when the bracketed name appears in either of two department-level
        /// preference values; the project and user ids passed to the lookup are zero.
        /// </summary>
        private bool IsRestricted(int deptId, string restrictedName, string preferenceCode)
        {
            // Brackets delimit list entries, so a partial name does not match: "Notes" becomes
            // "[Notes]", which matches a value such as "[Tasks][notes]" because both sides are
            // lowered, but not "[NotesArchive]".
            var name = string.Format("[{0}]", restrictedName);

            //Check for combined edition rest list.
            var restPref = _preferenceManager.GetPreferenceByLevel(SettingLevel.Department, preferenceCode, 0, deptId, 0);

            // A missing preference or an empty value counts as not restricted rather than failing.
            var result = !string.IsNullOrEmpty(restPref?.Value) && restPref.Value.ToLower().Contains(name.ToLower());

            //If not found, look in edition specific rest list.
            if (!result)
            {
                // The fallback code is the base code prefixed with "Edition-", e.g.
                // "Edition-RestrictEntities", and is only read when the combined list gave no
                // match.
                restPref = _preferenceManager.GetPreferenceByLevel(SettingLevel.Department, string.Format("Edition-{0}", preferenceCode), 0, deptId, 0);
                result = !string.IsNullOrEmpty(restPref?.Value) && restPref.Value.ToLower().Contains(name.ToLower());
            }
            return result;
        }

        public Preferences_DeleteProjectPreferenceResponse Any(Preferences_DeleteProjectPreference request)
        {
            const string webMethodName = "Preferences_DeleteProjectPreference";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Clears a project preference by adding a row with an empty Value for the same
                    // Code and UserId 0, rather than removing an existing row; both dates are set
                    // to the current local time.
                    var pref = new Preference
                        {
                            AppCode = r.AuthenticationData.AppCode,
                            UserId = 0,
                            Value = "",
                            Code = r.Code,
                            ProjectId = r.AuthenticationData.ProjId,
                            DeptId = r.AuthenticationData.DeptId,
                            UpdateUserId = r.AuthenticationData.UserId,
                            DateUpdated = DateTime.Now,
                            DateCreated = DateTime.Now
                        };
                    _preferenceManager.Add(pref);
                    return new Preferences_DeleteProjectPreferenceResponse();
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
        
        public Preferences_GetProjPreferenceByCodeResponse Any(Preferences_GetProjPreferenceByCode request)
        {
            const string webMethodName = "Preferences_GetProjPreferenceByCode";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var projId = r.AuthenticationData.ProjId;
                    var deptId = r.AuthenticationData.DeptId;
                    var code = r.Code;

                    // Project-level lookup with user id 0; a missing preference yields an empty
                    // string, not null.
                    var pref = _preferenceManager.GetPreferenceByLevel(SettingLevel.Project, code, projId, deptId, 0);
                    var retValue = pref != null ? pref.Value : string.Empty;
                    return new Preferences_GetProjPreferenceByCodeResponse { Result = retValue };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
        
        public Preferences_ProjPreferenceAddResponse Any(Preferences_ProjPreferenceAdd request)
        {
            const string webMethodName = "Preferences_ProjPreferenceAdd";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler(string.Format("Service.{0}", webMethodName), r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // A null, empty or whitespace-only value is rejected with a plain Exception
                    // before anything is written; Code is not checked here.
                    if (string.IsNullOrWhiteSpace(r.Preference.Value))
                    {
                        throw new Exception("'Value' is required but is missing, please try again.");
                    }
                    var pref = new Preference
                            {
                                AppCode = r.AuthenticationData.AppCode,
                                UserId = 0,
                                Value = r.Preference.Value,
                                Code = r.Preference.Code,
                                ProjectId = r.AuthenticationData.ProjId,
                                DeptId = r.AuthenticationData.DeptId,
                                UpdateUserId = r.AuthenticationData.UserId,
                                DateUpdated = DateTime.Now,
                                DateCreated = DateTime.Now
                            };
                    // The Id in the response comes from the object Add returns, not from the one
                    // built above.
                    pref = _preferenceManager.Add(pref);
                    return new Preferences_ProjPreferenceAddResponse {Result = pref.Id};
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
        
    }
}
