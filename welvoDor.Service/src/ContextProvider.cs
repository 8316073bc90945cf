/*
 * Fills the per-request context with project and user data and the user's roles for a project, and
 * records an entity code and roles on it for later steps. FillContext is the entry point: it
 * reloads project settings and user settings only when the ids differ from those already on the
 * context, then checks project access and loads roles through SetRoles. If that check fails, the
 * project and user ids and the allowed projects are put back before the exception rises. The other
 * public methods only write entity or role fields on the shared request context.
 */
namespace welvoDor.Service
{
    using ZALNETIA.Core.Contracts.Manager;
    using welvoDor.Service.Contracts;
    using System.Collections.Generic;
    using System.Linq;
    using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Common.Exceptions;
    using ZALNETIA.Core.Contracts.Manager.Helpers;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    public class ContextProvider : IContextProvider
    {
        /// <summary>
        /// Shared request context that every method here reads and writes; the RequestContext
        /// property hands out this same object.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly IProjectRepository _projectRepository;
        private readonly IDateTimeFormattedHelper _dateTimeFormatedHelper;
        private readonly IMembershipManager _membershipManager;
        public ILorbevelRequestContext RequestContext
        {
            get { return _context; }
        }

        public INotificationSendContext NotificationSendContext
        {
            get { return _notificationSendContext; }
        }

        public ContextProvider
            (ILorbevelRequestContext context,
            INotificationSendContext notificationSendContext,
            IProjectRepository projectRepository, 
            IMembershipManager membershipManager,
            IDateTimeFormattedHelper dateTimeFormatedHelper)
        {
            _context = context;
            _notificationSendContext = notificationSendContext;
            _projectRepository = projectRepository;
            _membershipManager = membershipManager;
            _dateTimeFormatedHelper = dateTimeFormatedHelper;
        }

        /// <summary>
        /// Example: with ProjId 5 and UserId 7 on the context, FillContext(7, 9) reloads only the
        /// project and then checks that project 9 is in the user's allowed projects. With both ids
        /// unchanged nothing is reloaded and the roles already on the context stay.
        /// </summary>
        public void FillContext(int userId, int projectId)
        {
           // These values are captured before any change so the catch below can restore them; the
           // other user fields written by FillUserSettings are not captured.
           var isDataSetChanged = false;
            var previousProjId = _context.ProjId;
            var previousDeptId = _context.DeptId;
            var previousIsProjectActive = _context.IsProjectActive;
            var previousNotificationProjectId = _notificationSendContext.ProjectId;
            var previousUserId = _context.UserId;
            var previousAllowedProjects = _context.AllowedProjects;
            if (projectId != _context.ProjId)
            {
                FillProjectSettings(projectId);
              isDataSetChanged  = true;
            }
            if (userId != _context.UserId)
            {
                FillUserSettings(userId);
                isDataSetChanged = true;
            }

            // Roles are loaded only when at least one id changed, so repeated calls for the same
            // user and project do no lookups.
            if (isDataSetChanged)
            {
                try
                {
                    SetRoles(userId, projectId);
                }
                catch
                {
                    _context.ProjId = previousProjId;
                    _context.DeptId = previousDeptId;
                    _context.IsProjectActive = previousIsProjectActive;
                    _notificationSendContext.ProjectId = previousNotificationProjectId;
                    _context.UserId = previousUserId;
                    _context.AllowedProjects = previousAllowedProjects;
                    // The rethrow hands the original exception to the caller after the rollback.
                    throw;
                }
            }
        }

        public void SetEntityInfo(EntityCode entityCode, int? id)
        {
            _context.FKId = id;
            _context.EntityCode = entityCode;
        }

        /// <summary>
        /// Merges into the current roles without duplicates, keeping the existing order and
        /// appending new ones; for example, roles A, B plus B, C, C gives A, B, C. A null or empty
        /// list leaves the roles as they are.
        /// </summary>
        public void AddRequiredRoles(List<string> requiredRoles)
        {
            if (requiredRoles == null || requiredRoles.Count == 0)
            {
                return;
            }

            var roles = _context.Roles?.ToList() ?? new List<string>();
            requiredRoles.ForEach(x =>
            {
                if (!roles.Contains(x))
                {
                    roles.Add(x);
                }
            });
            _context.Roles = roles.ToArray();
        }

        /// <summary>
        /// Replaces the roles outright, unlike AddRequiredRoles; a null or empty list does not
        /// clear them.
        /// </summary>
        public void SetRequiredRoles(List<string> requiredRoles)
        {
            if (requiredRoles == null || requiredRoles.Count == 0)
            {
                return;
            }

            _context.Roles = requiredRoles.ToArray();
        }

        private void FillProjectSettings(int projectId)
        {
            var project = _projectRepository.Get(projectId);

            // The exception is thrown before any field is written, so a missing project leaves the
            // context untouched.
            if (project == null)
                throw new NotFoundException(string.Format(ErrorMessages.ProjectNotFound, projectId));

            _context.ProjId = projectId;
            _context.DeptId = project.DeptId;
            _context.IsProjectActive = project.IsActive;

            // The notification context is kept in step with the request context's project id.
            _notificationSendContext.ProjectId = projectId;
        }

        /// <summary>
        /// A null user info clears AllowedProjects and leaves the other user fields as they were.
        /// SetRoles then refuses access.
        /// </summary>
        private void FillUserSettings(int userId)
        {
            var userInfo = _membershipManager.GetUserInfo(userId, false);

            if (userInfo == null)
            {
                _context.AllowedProjects = null;
                return;
            }

            _context.UserId = userInfo.UserId;
            _context.AllowedProjects = userInfo.AllowedProjects;
            _context.AuthenticatedAs = userInfo.AuthenticatedAs;
            _context.IsSecurityAdmin = userInfo.IsSecurityAdmin;
            _context.UserEmail = userInfo.Email;
            _context.UserName = userInfo.UserName;
            _context.UserFullName = userInfo.UserFullName;

            _context.UserTimeZoneCode = userInfo.UserTimeZoneCode;
            _context.UserDateFormat = _dateTimeFormatedHelper.GetDateFormat();
            _context.UserTimeZoneCodeOffset = _dateTimeFormatedHelper.GetTzCodeOffset();
            _context.ServerTimeOffset = _dateTimeFormatedHelper.GetDatabaseServerTzOffset();
        }

        private void SetRoles(int userId, int projectId)
        {
            //Have to do checks here as allowed projects may not be assigned for SOAP requests.
            if (_context.AllowedProjects == null)
            {
                throw new System.Exception(ErrorMessages.ContextAllowedProjectsNotNull);
            }

            // Access requires an entry in AllowedProjects whose ProjectId equals the requested id;
            // an empty list refuses every project.
            if (_context.AllowedProjects.All(proj => proj.ProjectId != projectId))
            {
                throw new System.Exception(string.Format(ErrorMessages.NoAccessToProject, projectId));
            }

            _context.Roles = _membershipManager.GetRoles(userId, projectId);
        }
    }
}
