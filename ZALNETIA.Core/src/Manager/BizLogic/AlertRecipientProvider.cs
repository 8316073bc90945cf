/*
 * Resolves alert recipients from stored email alert subscriptions, matched on app code,
 * department, project, entity code and rule taken from the request context and global settings.
 * The public methods derive the entity code from a type and delegate to the private GetRecipients.
 * The current user's preference to disregard their own changes removes that user's subscriptions
 * from every result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;
using AlertRule = ZALNETIA.Common.Constants.AlertRule;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class AlertRecipientProvider : IAlertRecipientProvider
    {
        private readonly ILorbevelRequestContext _context;
        private readonly IGlobalSettingsProvider _global;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IEmailAlertRepository _alertRepository;

        public AlertRecipientProvider(ILorbevelRequestContext context, IGlobalSettingsProvider globalSettingsProvider, IPreferenceManager preferenceManager, IEmailAlertRepository alertRepository)
        {
            _context = context;
            _global = globalSettingsProvider;
            _preferenceManager = preferenceManager;
            _alertRepository = alertRepository;
        }

        /// <summary>
        /// The entity code comes from the TEntity type, not from an instance.
        /// </summary>
        public List<AlertRecipient> GetRecipients<TEntity>(AlertRule rule, int userId = 0) where TEntity: class, IEntity, IIdentifiableEntity<int>, IHasTitle
        {
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            return GetRecipients(rule, entityCode.ToString(), userId);
        }

        public List<AlertRecipient> GetTestRunRecipients(AlertRule rule, int userId = 0)
        {
            var entityCode = EntityExtension.GetEntityCode<TestRun>().ToString();
            return GetRecipients(rule, entityCode, userId);
        }

        /// <summary>
        /// When userId is non-zero, the query is narrowed to that user's subscriptions. If that
        /// user is the current user and disregard is on, an empty list is returned without
        /// querying. For example, with current user 7 and disregard on, (Owner, 7) returns nothing
        /// and (AllUpdates) returns every subscriber except 7.
        /// </summary>
        private List<AlertRecipient> GetRecipients(AlertRule rule, string entityCode, int userId = 0)
        {
            var projectId = _context.ProjId;
            var deptId = _context.DeptId;
            var currentUserId = _context.UserId;
            var appCode = _global.AppCode;
            var disregardMyUpdates = _preferenceManager.GetAlertsDisregardMyChanges(currentUserId, projectId);
            var eventRule = rule.ToString();
            // List subscriptions are stored per list type, so the key becomes "Lists-" plus the
            // list type code, and a list type is required.
            if (string.Equals(entityCode, $"{Common.Constants.EntityCode.List}", StringComparison.CurrentCultureIgnoreCase))
            {
                if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }
                entityCode = $"{Common.Constants.EntityCode.List}-{_context.ListTypeCode}";
            }

            Expression<Func<EmailAlert, bool>> expression = alert =>
                alert.AppCode == appCode &&
                alert.DeptId == deptId &&
                alert.ProjectId == projectId &&
                alert.EntityCode == entityCode &&
                alert.EventRule == eventRule;

            if (userId != 0)
            {
                if (userId == currentUserId && disregardMyUpdates)
                {
                    return new List<AlertRecipient>();
                }

                expression = expression.And(alert => alert.UserId == userId);
            }

            // The repository results are mapped to AlertRecipient, carrying ColName and
            // OnUpdateValue so the generator can match per-field subscriptions.
            var result = _alertRepository.GetCollection(expression)
                .Where(alert => alert.UserId != currentUserId || !disregardMyUpdates)
                .Select(alert => new AlertRecipient
                {
                    UserId    = alert.UserId,
                    Email     = alert.Email,
                    UserName  = alert.UserName,
                    ColName   = alert.ColName,
                    OnUpdateValue = alert.OnUpdateValue
                });
            return result.ToList();
        }
    }
}
