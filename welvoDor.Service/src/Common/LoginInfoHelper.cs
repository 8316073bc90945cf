/*
 * Signs a user in by email and password and builds the login information returned to the client:
 * the user ID, the project list, and the starting project and department. Failed authentication or
 * an empty project list raises an exception before the project list is built. When an entity code
 * is given, the list is narrowed to projects where the user has read access to that entity, and
 * the starting project is then taken from the narrowed list. Reading the last project can also
 * save the user's last project and department preferences as a side effect.
 */
using System.Linq;
using ServiceStack.ServiceClient.Web;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using System.Collections.Generic;
using ZALNETIA.Common.Security;
using ZALNETIA.Common.Exceptions;

namespace welvoDor.Service.Common
{
    public class LoginInfoHelper : ILoginInfoHelper
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly IMembershipManager _membershipManager;
        private readonly IDeptManager _deptManager;
        private readonly IContextProvider _contextProvider;
        private readonly ISecurityProvider _securityProvider;

        public LoginInfoHelper(IPreferenceManager preferenceManager, IMembershipManager membershipManager, IDeptManager deptManager, 
            IContextProvider contextProvider, ISecurityProvider securityProvider)
        {
            _preferenceManager = preferenceManager;
            _membershipManager = membershipManager;
            _deptManager = deptManager;
            _contextProvider = contextProvider;
            _securityProvider = securityProvider;
        }

        /// <summary>
        /// entityCodeString is optional; a blank value means no entity filtering.
        /// </summary>
        public LoginInfo GetLoginInfo(string appCode, string email, string password, string entityCodeString = "")
        {
            var loginInfo = new LoginInfo
            {
                AppCode = appCode
            };

            var userInfo = _membershipManager.AuthenticateWithEmailAndPassword(email, password, null, false, false);

            if (userInfo == null)
            {
                throw new AuthenticationException("Authentication data is invalid. Please try again ...");
            }

            var userId = userInfo.UserId;
            loginInfo.UserId = userId;

            // A null result from the manager is treated the same as an empty list.
            var allowedProjects = _membershipManager.GetAllowedProjects(userId)?.ToList();

            if (allowedProjects == null || allowedProjects.Count == 0)
            {
                throw new AccessDeniedException(
                    $"You do not have access to this application. Please contact your security administrator. The email address you used to access this application was {userInfo.Email}.");
            }

            // The saved last project is read (or first saved) from the full list, so a sign-in for
            // one entity code does not change it.
            var lastProject = GetUserLastProject(userId, allowedProjects);

            if (!string.IsNullOrWhiteSpace(entityCodeString))
            {
                var entityCode = entityCodeString.ToEntityCode();
                // A code that converts to EntityCode.None removes every project, so the result has
                // an empty Projects array and ProjId and DeptId are left unset.
                if (entityCode == EntityCode.None)
                {
                    allowedProjects.Clear();
                }
                else
                {
                    // HasAccess runs once per project, and each call refills the context for that
                    // project.
                    allowedProjects.RemoveAll(x => !HasAccess(userId, x.ProjectId, entityCode));
                }
            }

            // The start project is chosen from the filtered list, so ProjId and DeptId stay
            // within Projects.
            if (!allowedProjects.Contains(lastProject))
            {
                lastProject = allowedProjects.FirstOrDefault();
            }
            // lastProject is null only when the filtered list is empty.
            if (lastProject != null)
            {
                loginInfo.ProjId = lastProject.ProjectId;
                loginInfo.DeptId = lastProject.DeptId;
            }

            // Department names are shown only when the list spans more than one department: with
            // departments 3 and 5, each project reads "DeptName-ProjectName"; with a single
            // department it reads just "ProjectName".
            var projectFormat = allowedProjects.Select(x => x.DeptId).Distinct().Count() > 1
                ? "{0}-{1}"
                : "{1}";

            var projects = new List<Project>();

            foreach (var project in allowedProjects)
            {
                var projectId = project.ProjectId;
                var deptId = project.DeptId;
                var deptName = _deptManager.GetDeptName(deptId);
                var deptFormatted = string.Format(projectFormat, deptName, project.ProjectName);

                projects.Add(new Project(deptId, deptName, projectId, deptFormatted));
            }
            loginInfo.Projects = projects.ToArray();
            return loginInfo;
        }

        /// <summary>
        /// Returns the saved last project if it is in the list. Otherwise, including when nothing
        /// was saved (ID 0), it takes the first project and saves its project and department IDs as
        /// the new preferences. The caller has already ensured the list is non-empty, which First
        /// requires.
        /// </summary>
        private ProjectShortInfo GetUserLastProject(int userId, List<ProjectShortInfo> allowedProjects)
        {
            var lastProjectId = _preferenceManager.GetLastProjectId(userId);
            if (lastProjectId != 0)
            {
                var project = allowedProjects.FirstOrDefault(x => x.ProjectId == lastProjectId);
                if (project != null)
                {
                    return project;
                }
            }
            var projectToReturn = allowedProjects.First();
            lastProjectId = projectToReturn.ProjectId;
            var lastDeptId = projectToReturn.DeptId;

            _preferenceManager.SaveLastProjectId(userId, lastProjectId);
            _preferenceManager.SaveLastDeptId(userId, lastDeptId);

            return projectToReturn;
        }

        private bool HasAccess(int userId, int projectId, EntityCode entityCode)
        {
            // The security check receives only the entity code and the access type, so the user
            // and project are supplied by filling the context first; this call must come before
            // HasAccess.
            _contextProvider.FillContext(userId, projectId);
            return _securityProvider.HasAccess(entityCode, AccessType.Read);
        }
    }
}
