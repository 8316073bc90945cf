/*
 * Loads project, user and role data into the shared request context and notification context so
 * batch work can run as a given user in a given project. FillContext reloads only what changed
 * since the last call, then recomputes roles. SetEntityInfo and the role helpers then adjust the
 * same context in place. Both contexts are injected and owned elsewhere; this class only writes to
 * them.
 */
using BatchJobs.Common.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BatchJobs.Common
{
    public class ContextProvider : IContextProvider
    {
        private readonly ILorbevelRequestContext _context;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly IProjectRepository _projectRepository;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly IMembershipManager _membershipManager;

        public ILorbevelRequestContext RequestContext => _context;
        public INotificationSendContext NotificationSendContext => _notificationSendContext;

        public ContextProvider(
           ILorbevelRequestContext context,
           INotificationSendContext notificationSendContext,
           IProjectRepository projectRepository,
           IMembershipManager membershipManager,
           IDateTimeFormattedHelper dateTimeFormattedHelper
           )
        {
            _context = context;
            _notificationSendContext = notificationSendContext;
            _projectRepository = projectRepository;
            _membershipManager = membershipManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
        }

        public void FillContext(int userId, int projectId)
        {
            var shouldSetRoles = false;
            // Comparing with the values already in the context lets repeated calls for the same
            // user and project skip the repository and membership lookups.
            if (projectId != _context.ProjId)
            {
                FillProjectSettings(projectId);
                shouldSetRoles = true;
            }
            if (userId != _context.UserId)
            {
                FillUserSettings(userId);
                shouldSetRoles = true;
            }
            // Roles depend on both user and project, so a change in either refreshes them.
            // SetRoles overwrites Roles, so any roles added earlier are lost.
            if (shouldSetRoles)
            {
                SetRoles(userId, projectId);
            }
        }

        public void SetEntityInfo(ZALNETIA.Common.Constants.EntityCode entityCode, int? id = null)
        {
            _context.FKId = id;
            _context.EntityCode = entityCode;
        }

        public void AddRequiredRoles(List<string> requiredRoles)
        {
            if (requiredRoles == null || requiredRoles.Count == 0)
            {
                return;
            }

            // Merges without duplicates: with existing roles [A, B] and input [B, C], the result
            // is [A, B, C]. A null or empty input leaves Roles untouched.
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
        /// Unlike AddRequiredRoles, this replaces the roles outright; a null or empty list leaves
        /// the current roles in place rather than clearing them.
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
            if (project == null)
            {
                // An unknown project aborts filling before any context field is changed.
                throw new NotFoundException($"No project with the ID {projectId} was found.");
            }
            _context.ProjId = projectId;
            _context.DeptId = project.DeptId;
            _context.IsProjectActive = project.IsActive;
            _notificationSendContext.ProjectId = projectId;
        }

        private void FillUserSettings(int userId)
        {
            var userDetails = _membershipManager.GetUserInfo(userId, false);
            // An unknown user is skipped silently, leaving the previous user's settings in the
            // context; SetRoles still runs afterwards with the requested userId.
            if (userDetails == null)
            {
                return;
            }
            _context.UserId = userDetails.UserId;
            _context.AllowedProjects = userDetails.AllowedProjects;
            _context.AuthenticatedAs = userDetails.AuthenticatedAs;
            _context.IsSecurityAdmin = userDetails.IsSecurityAdmin;
            _context.UserEmail = userDetails.Email;
            _context.UserName = ZALNETIA.Common.Constants.ServiceUsers.GetUserName(userDetails.UserId, userDetails.UserName);
            _context.UserFullName = ZALNETIA.Common.Constants.ServiceUsers.GetUserName(userDetails.UserId, userDetails.UserFullName);
            _context.UserTimeZoneCode = userDetails.UserTimeZoneCode;
            // These helpers are called after UserTimeZoneCode is set, as they may read it from the
            // context.
            _context.UserDateFormat = _dateTimeFormattedHelper.GetDateFormat();
            _context.UserTimeZoneCodeOffset = _dateTimeFormattedHelper.GetTzCodeOffset(null);
            _context.ServerTimeOffset = _dateTimeFormattedHelper.GetDatabaseServerTzOffset();
        }

        /// <summary>
        /// Makes sure the project appears in AllowedProjects before roles are fetched, so a user
        /// filled without that project can still act in it.
        /// </summary>
        private void SetRoles(int userId, int projectId)
        {
            var project = _projectRepository.Get(projectId);

            var projInfo = new ProjectShortInfo
            {
                ProjectId = project.Id,
                DeptId = project.DeptId,
                ProjectName = project.ProjName,
            };

            if (_context.AllowedProjects == null)
            {
                _context.AllowedProjects = new[] { projInfo };
            }

            // Appends the project only if no entry has its ID, so calling again for the same
            // project adds no duplicate.
            if (_context.AllowedProjects.All(proj => proj.ProjectId != projectId))
            {
                var projects = _context.AllowedProjects.ToList();
                projects.Add(projInfo);
                _context.AllowedProjects = projects.ToArray();
            }

            _context.Roles = _membershipManager.GetRoles(userId, projectId);
        }
    }
}
