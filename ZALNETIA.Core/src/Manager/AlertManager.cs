/*
 * Manages each user's alert subscriptions and whether each one sends email, on top of the base
 * Alert manager. Rows with ProjectId 0 hold a user's general settings, and rows with a project id
 * override them for that project. GetAlertsByUserAndProject filters alerts by view rights and
 * folds project overrides into the general rows. The public Set methods check project access from
 * the request context, then share SetAlertsState to add or update rows; at the general level,
 * SetAlertsState also deletes conflicting project rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class AlertManager : ManagerDecoratorBase<Alert, int>, IAlertManager
    {
        private readonly IAlertRepository _repository;
        private readonly ILorbevelRequestContext _context;
        private readonly IGlobalSettingsProvider _settingsProvider;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly ISecurityProvider _securityProvider;


        public AlertManager(IManagerContract<Alert, int> baseManager
            , IAlertRepository repository
            , ILorbevelRequestContext context
            , IGlobalSettingsProvider settingsProvider
            , IListManagerEntityManager listManagerEntityManager
            , IPersonPrivsRepository personPrivsRepository
            , ISecurityProvider securityProvider) : base(baseManager)
        {
            _repository = repository;
            _context = context;
            _settingsProvider = settingsProvider;
            _listManagerEntityManager = listManagerEntityManager;
            _personPrivsRepository = personPrivsRepository;
            _securityProvider = securityProvider;
        }

        protected override Expression<Func<Alert, bool>> Filter
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the app code from global settings and the caller's user and department from the
        /// request context, then passes them to the repository with the target userId. The argument
        /// order puts userId before the caller's department and user id.
        /// </summary>
        public void UpdateUserAlerts(int userId)
        {
            var appCode = _settingsProvider.AppCode;
            var currentUserId = _context.UserId;
            var currentDeptId = _context.DeptId;
                _repository.UpdateUserAlerts(appCode, userId, currentDeptId, currentUserId);
        }

        public List<Alert> GetAlertsByUserAndProject(int projectId, int userId)
        {
            // Loads all of the user's alerts, general and project ones, then keeps only those the
            // caller may view. Codes starting with "Lists-" are checked by list type, other codes
            // by entity, and Project_PersonPlan is checked as Projects.
            var alerts = GetCollection(a => a.UserId == userId).ToList();
			alerts = alerts.Where(x => 
				{
					if (!x.EntityCode.StartsWith("Lists-"))
					{
						return _securityProvider.HasAccess(x.EntityCode.ToEntityCode() == EntityCode.Project_PersonPlan 
							? EntityCode.Projects 
							: x.EntityCode.ToEntityCode()
							, AccessType.View);
					}
					else
					{
						return _securityProvider.HasAccessForLists(x.ListTypeCode, AccessType.View);
					}
				}
			).ToList();
            // Only general rows are returned; project rows stay in alerts just for the comparisons
            // below.
            var baseAlertModels = alerts.Where(a => a.ProjectId == 0).ToList();

			foreach (var baseAlert in baseAlertModels)
			{
				var item = baseAlert;
				baseAlert.EntityName = GetEntityName(baseAlert.EntityCode, baseAlert.ListTypeCode);
				// With projectId 0, IsEmailForAllProjects becomes false when any project row with
				// the same entity, event rule, column, update value and list type has the opposite
				// IsEmail. Null strings count as empty. Example: a general row with IsEmail true
				// and a project-5 row with IsEmail false gives false.
				if (projectId == 0)
				{
					baseAlert.IsEmailForAllProjects = !alerts.Any(x => 
						x.EntityCode == item.EntityCode
						&& x.EventRule == item.EventRule
						&& (x.ColName ?? "") == (item.ColName ?? "")
						&& (x.OnUpdateValue ?? "") == (item.OnUpdateValue ?? "")
						&& (x.ListTypeCode ?? "") == (item.ListTypeCode ?? "")
						&& x.IsEmail != item.IsEmail
						&& x.ProjectId != 0);
				}
				else
				{
					// For one project, the flag is set true, and IsEmail is flipped when that
					// project's matching row disagrees, so the returned row shows the value in
					// effect there.
					baseAlert.IsEmailForAllProjects = true;
					if (alerts.Any(x => 
						x.EntityCode == item.EntityCode
						&& x.EventRule == item.EventRule
						&& (x.ColName ?? "") == (item.ColName ?? "")
						&& (x.OnUpdateValue ?? "") == (item.OnUpdateValue ?? "")
						&& (x.ListTypeCode ?? "") == (item.ListTypeCode ?? "")
						&& x.IsEmail != item.IsEmail
						&& x.ProjectId == projectId))
					{ 
						baseAlert.IsEmail = !baseAlert.IsEmail;
					}
				}
			};
			

            return baseAlertModels;
        }

        public Alert SetAlertSendEmailState(int alertId, int projectId, bool state)
        {
            // A nonzero projectId must be among the context's allowed projects, otherwise
            // AccessDeniedException is thrown. A projectId of 0 means general settings and skips
            // this check.
            if (projectId != 0)
            {
                if (_context.AllowedProjects == null || !_context.AllowedProjects.Any(x => x.ProjectId == projectId))
                {
                    throw new AccessDeniedException(string.Format("You do not have access to the project '{0}'.", projectId));
                }
            }

            // Applies the state for the alert's owner, not for the caller, and returns the added
            // or updated row.
            var baseAlert = Get(alertId);
            return SetAlertsState(new List<Alert> { baseAlert }, baseAlert.UserId, projectId, state).FirstOrDefault();
        }

        public void SetAllAlertsSendEmailState(int userId, int projectId, bool state)
        {
            if (projectId != 0)
            {
                if (_context.AllowedProjects == null || !_context.AllowedProjects.Any(x => x.ProjectId == projectId))
                {
                    throw new AccessDeniedException(string.Format("You do not have access to the project '{0}'.", projectId));
                }
            }

            // Sets every general alert of the user to the same state at the requested level.
            var baseAlerts = GetCollection(x => x.UserId == userId && x.ProjectId == 0).ToList();
            SetAlertsState(baseAlerts, userId, projectId, state);
        }

        public void SetAlertSendEmailStateMultipleUsers(int alertId, int projectId, List<AlertSendEmailUserState> items)
        {
            // Null or empty items return before the project check.
            if (items == null || !items.Any()) return;

            if (projectId != 0)
            {
                if (_context.AllowedProjects == null || !_context.AllowedProjects.Any(x => x.ProjectId == projectId))
                {
                    throw new AccessDeniedException(string.Format("You do not have access to the project '{0}'.", projectId));
                }
            }

            var usersIds = items.Select(x => x.UserId).ToArray();

            var allowedUsersIds = new List<PersonPrivs>();
            // For a positive projectId, fetches only UserId and ProjectId of the listed users who
            // have Project_Team read rights ("Y") in that project. A negative projectId leaves
            // this list empty, so every item is skipped.
            if (projectId > 0)
            {
                var appCode = _settingsProvider.AppCode;
                allowedUsersIds = _personPrivsRepository
                .GetCollection(x => x.AppCode == appCode && x.EntityCode == EntityCode.Project_Team.ToString() &&
                                    x.CanRead == "Y" && usersIds.Contains(x.UserId) && x.ProjectId == projectId
                    , selectFields: new List<IFieldParam<PersonPrivs>>
                    {
                        new FieldParam<PersonPrivs>{Field = x => x.UserId},
                        new FieldParam<PersonPrivs>{Field = x => x.ProjectId}

                    }).ToList();
            }

            // The same Alert instance is passed to every call. When SetAlertsState adds a row, it
            // resets that instance's Id and sets its UserId, ProjectId and IsEmail, so later
            // iterations see those values.
            var baseAlert = Get(alertId);
            foreach (var item in items)
            {
                if (projectId != 0 && !allowedUsersIds.Any(x => x.UserId == item.UserId && x.ProjectId == projectId)) continue;
                    
                SetAlertsState(new List<Alert> { baseAlert }, item.UserId, projectId, item.State);
            }
        }

        private List<Alert> SetAlertsState(List<Alert> baseAlerts, int userId, int projectId, bool state)
        {
            var result = new List<Alert>();

            // A negative projectId becomes 0 for the lookup, but a newly added row keeps the given
            // projectId.
            var userAlertsProjectId = projectId > 0 ? projectId : 0;
            var userAlertsEntities = baseAlerts.Select(x => x.EntityCode).ToArray();

            var userAlerts = GetCollection(x => x.UserId == userId 
            && x.ProjectId == userAlertsProjectId 
            && userAlertsEntities.Contains(x.EntityCode)).ToList();

            // At the general level, also loads the user's project rows for these entities so that
            // conflicting overrides can be deleted below.
            var userAlertsForProject = userAlertsProjectId == 0
                ? GetCollection(x => x.UserId == userId && x.ProjectId != 0 && userAlertsEntities.Contains(x.EntityCode)).ToList()
                : new List<Alert>();

            foreach (var baseAlert in baseAlerts)
            {
                // A match needs the same AppCode, EntityCode and Title, compared exactly.
                var userAlert = userAlerts.FirstOrDefault(x =>
                    x.AppCode == baseAlert.AppCode &&
                    x.EntityCode == baseAlert.EntityCode &&
                    x.Title == baseAlert.Title);

                // With no existing row, the base alert itself becomes the new row; its Id is set
                // to 0 so the repository adds it rather than overwriting it.
                if (userAlert == null)
                {
                    baseAlert.Id = 0;
                    baseAlert.UserId = userId;
                    baseAlert.ProjectId = projectId;
                    baseAlert.IsEmail = state;
                    result.Add(_repository.Add(baseAlert));
                }
                else
                {
                    userAlert.IsEmail = state;
                    result.Add(_repository.Update(userAlert));

                    if (userAlertsProjectId == 0)
                    {
						// If changing the project alert settings, delete user's project specific alert settings to avoid overriding each other
                        var alertIds = userAlertsForProject
                            .Where(a => string.Compare(a.EntityCode, userAlert.EntityCode, true) == 0
                            && string.Compare(a.Title, userAlert.Title, true) == 0
                            && string.Compare(a.EventRule, userAlert.EventRule, true) == 0)
                            .Select(a => a.Id);

                        // Dropping the deleted ids from the in-memory list stops later base alerts
                        // in the loop from matching them again.
                        if (alertIds.Any())
                        {
                            _repository.Remove(alertIds);
                            userAlertsForProject.RemoveAll(a => alertIds.Contains(a.Id));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the plural display name of the entity code when no list type is given. Otherwise
        /// it returns the caption of the first list manager entity with that ListTypeCode, or the
        /// code itself if none is found.
        /// </summary>
        private string GetEntityName(string entityCode, string listTypeCode = null)
        {
            if (string.IsNullOrEmpty(listTypeCode))
            {
                return entityCode.GetUserFriendlyEntityNamePlural();
            }

            var owner = _listManagerEntityManager.GetCollection(x => x.ListTypeCode == listTypeCode).FirstOrDefault();
            if (owner != null)
            {
                return owner.ListCaption;
            }

            return listTypeCode;
        }
    }
}
