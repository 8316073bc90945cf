/*
 * A post-save rule that works out which change happened to a batch of entities (Add, Delete,
 * Update or MoveToProject) and sends one notification per entity id through the notification
 * sender, or two for a move. Each entity id is paired with an action id. On Add the id comes from
 * the entity itself. On Delete it comes from history records whose NewValue is null. On Update or
 * move it is the entity's own ActionId, unless one of its Custom11–Custom90 values changed; then
 * it is the ActionId of the newest custom field values history item.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Extensions;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// TEntity supplies the int Id and ActionId used as dictionary keys and values. THistEntity is
    /// the history record type queried by FKId when entities are deleted.
    /// </summary>
    public class SendNotificationRuleBase<TEntity, THistEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasActionId
        where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, new()
    {
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender _notificationSender;
        private readonly IHistoryManager<THistEntity, TEntity> _historyManager;
        private readonly ICustomFieldValuesManager _customFieldValuesManager;
        private readonly ICustomFiledValuesHistoryManager _customFieldValuesHistoryManager;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;

        public SendNotificationRuleBase(
            INotificationSendContext notificationSendContext,
            INotificationSender notificationSender,
            IHistoryManager<THistEntity, TEntity> historyManager,
            ICustomFieldValuesManager customFieldValuesManager,
            ICustomFiledValuesHistoryManager customFieldValuesHistoryManager,
            IFieldsParamsFactory fieldsParamsFactory
            )
        {
            this._notificationSendContext = notificationSendContext;
            this._notificationSender = notificationSender;
            this._historyManager = historyManager;
            this._customFieldValuesManager = customFieldValuesManager;
            this._customFieldValuesHistoryManager = customFieldValuesHistoryManager;
            this._fieldsParamsFactory = fieldsParamsFactory;
        }

        /// <summary>
        /// Null stays null rather than becoming an empty list, because the bulk overload decides
        /// between Add and Delete by testing for null lists.
        /// </summary>
        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            var newEntities = newEntity == null ? null : new List<TEntity>() { newEntity };
            var oldEntities = oldEntity == null ? null : new List<TEntity>() { oldEntity };
            this.Process(newEntities, oldEntities);
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // With neither list given there is no change to report, so nothing is sent.
            if (newEntities == null && oldEntities == null)
            {
                return;
            }

            var operation = "";
            // Every operation except a move is reported against this project from the send
            // context.
            var projectId = this._notificationSendContext.ProjectId;
            var oldProject = 0;
            var oldEntityId = 0;
            var newProject = 0;
            var newEntityId = 0;

            Dictionary<int, Guid> actionsByEntityIdWithChangedIds = new Dictionary<int, Guid>();

            if (oldEntities == null)
            {
                operation = "Add";
            }
            else if (newEntities == null)
            {
                operation = "Delete";
            }
            else
            {
                //only a single entity changed?
                var oldEntity = oldEntities.FirstOrDefault() as ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity;
                // Only the first element of each list is inspected. If either is not
                // project-specific, both projects and both ids stay 0, so the result is "Update".
                // For example, old project 3 and new project 5 gives MoveToProject. Same project
                // with ids 7 and 9 gives Add. Same project with the same id gives Update.
                if (oldEntity != null)
                {
                    var newEntity = newEntities.FirstOrDefault() as ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity;
                    if (newEntity != null)
                    {
                        oldProject = oldEntity.ProjectId;
                        newProject = newEntity.ProjectId;
                        oldEntityId = (oldEntity as IIdentifiableEntity<int>)?.Id ?? 0;
                        newEntityId = (newEntity as IIdentifiableEntity<int>)?.Id ?? 0;
                    }
                }

                if (oldProject != newProject)
                {
                    operation = "MoveToProject";
                }
                else
                {
                    // We need to check if was it an Add or Update operation
                    if (oldEntityId != newEntityId)
                    {
                        operation = "Add";
                    }
                    else
                    {
                        operation = "Update";
                    }
                }
            }

            if (operation == "Delete")
            {
                if (oldEntities != null)
                {
                    actionsByEntityIdWithChangedIds = GetActionIdsOnDelete(oldEntities.Select(x => x.Id));
                }
            }
            else if (operation == "Add")
            {
                actionsByEntityIdWithChangedIds = GetActionIdsOnAdd(newEntities);
            }
            else
            {
                // Reached for both Update and MoveToProject, so a move also takes its action ids
                // from the update lookup, which pairs the two lists by index.
                actionsByEntityIdWithChangedIds = GetActionIdsOnUpdate(newEntities, oldEntities);
            }

            // An empty dictionary sends nothing. This happens, for instance, when a delete finds
            // no matching history rows.
            if (actionsByEntityIdWithChangedIds.Any())
            {
                var senderToken = this._notificationSendContext.SenderToken;
                var sequential = this._notificationSendContext.IsSequentialRequest;
                foreach (var actionsByEntityIdWithChange in actionsByEntityIdWithChangedIds)
                {
                    var id = actionsByEntityIdWithChange.Key;
                    var actionId = actionsByEntityIdWithChange.Value;

                    // A move is reported as a Delete in the old project followed by an Add in the
                    // new one, both with the same action id. The projects come from the first
                    // entity pair, so every id in the batch uses them. The continue stops a third
                    // notification being sent.
                    if (operation == "MoveToProject")
                    {
                        this._notificationSender.SendNotification(
                        oldProject,
                        EntityExtension.GetEntityName<TEntity>(),
                        id, "Delete", senderToken, actionId, sequential);
                        this._notificationSender.SendNotification(
                        newProject,
                        EntityExtension.GetEntityName<TEntity>(),
                        id, "Add", senderToken, actionId, sequential);
                        continue;
                    }
                    // Send notification
                    this._notificationSender.SendNotification(
                        projectId,
                        EntityExtension.GetEntityName<TEntity>(),
                        id, operation, senderToken, actionId, sequential);
                }
            }
        }

        /// <summary>
        /// History rows are matched by FKId, with a null NewValue marking the delete. Rows whose
        /// OldValue is just the entity id as text are dropped. The rest are grouped per entity. A
        /// deleted id with no remaining rows gets no entry and therefore no notification. The
        /// chosen row must implement IHasActionId, or the cast throws InvalidCastException. A group
        /// with no "Delete" row maps to Guid.Empty.
        /// </summary>
        private Dictionary<int, Guid> GetActionIdsOnDelete(IEnumerable<int> ids)
        {
            var dAllActions = this._historyManager.GetCollection(
                x => ids.Contains(x.FKId) && x.NewValue == null);
            var dActionsByEntityIdWithChangedIds = new Dictionary<int, Guid>();

            foreach (var grpActions in dAllActions
                .Where(x => x.OldValue != x.FKId.ToString())
                .GroupBy(x => x.FKId))
            {
                var allActionsFound = grpActions.ToList();
                var actionFound = typeof(THistEntity).GetInterfaces().Contains(typeof(IHistoryHasOperation)) ?
                    allActionsFound.Where(x => ((IHistoryHasOperation)x).Operation == "Delete").FirstOrDefault() :
                    allActionsFound.FirstOrDefault();

                var key = grpActions.Key;
                var value = actionFound == null ? Guid.Empty : ((IHasActionId)actionFound).ActionId;
                dActionsByEntityIdWithChangedIds.Add(key, value);
            }

            return dActionsByEntityIdWithChangedIds;
        }

        /// <summary>
        /// ToDictionary throws ArgumentException if two new entities share an Id.
        /// </summary>
        private Dictionary<int, Guid> GetActionIdsOnAdd(List<TEntity> newEntities)
        {
            return newEntities.ToDictionary(x => x.Id, x => x.ActionId);
        }

        /// <summary>
        /// Entities are paired by position, so oldEntities must have at least as many items as
        /// newEntities, in the same order. Custom field values are loaded at most once, for all new
        /// ids, and only when the first changed entity is found. Their history is loaded once, and
        /// only if any values exist. When cfvs is empty, the history stays null but is never read,
        /// because currentEntityCFV is then null.
        /// </summary>
        private Dictionary<int, Guid> GetActionIdsOnUpdate(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            IEnumerable<CustomFieldValues> cfvs = null;
            IEnumerable<CustomFieldValuesHistory> cfvsHistoryItems = null;
            Dictionary<int, Guid> dActionsByEntityIdWithChange = new Dictionary<int, Guid>();

            for (var i = 0; i < newEntities.Count; i++)
            {
                var entityId = newEntities[i].Id;
                var guidActionId = newEntities[i].ActionId;

                if (IsExtendedCustomFieldsChanged(newEntities[i], oldEntities[i]))
                {
                    if (cfvs == null)
                    {
                        cfvs = GetCustomFieldValues(newEntities.Select(x => x.Id)).ToList();
                    }

                    if (cfvsHistoryItems == null && cfvs.Any())
                    {
                        cfvsHistoryItems = GetLastCustomValuesHistoryItems(cfvs.Select(x => x.Id)).ToList();
                    }

                    var currentEntityCFV = cfvs.FirstOrDefault(x => x.FKId == entityId);
                    if (currentEntityCFV != null)
                    {
                        // A changed entity that has a custom field values row but no history for
                        // it is reported with Guid.Empty, not its own ActionId.
                        guidActionId = cfvsHistoryItems.FirstOrDefault(x => x.FKId == currentEntityCFV.Id)?.ActionId ?? Guid.Empty;
                    }
                }

                dActionsByEntityIdWithChange.Add(entityId, guidActionId);
            }

            return dActionsByEntityIdWithChange;
        }

        private bool IsExtendedCustomFieldsChanged(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null || oldEntity == null)
            {
                return false;
            }

            // Only Custom11 through Custom90 are compared, looked up by name on each object's
            // runtime type. A name missing on either side is skipped. Values are compared as
            // strings, so two nulls count as equal. The first difference returns true.
            for (var i = 11; i <= 90; i++)
            {
                PropertyInfo newPi = newEntity.GetType().GetProperty($"Custom{i}", BindingFlags.Public | BindingFlags.Instance);
                PropertyInfo oldPi = oldEntity.GetType().GetProperty($"Custom{i}", BindingFlags.Public | BindingFlags.Instance);

                if (newPi != null && oldPi != null)
                {
                    var newValue = newPi.GetValue(newEntity)?.ToString();
                    var oldValue = oldPi.GetValue(oldEntity)?.ToString();

                    if (newValue != oldValue)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private IEnumerable<CustomFieldValues> GetCustomFieldValues(IEnumerable<int> entitiesIds)
        {
            // Rows are selected by the entity code of TEntity as well as by FKId. Only the Id and
            // FKId fields are requested, which is all the caller reads.
            var entityCode = EntityExtension.GetEntityCode<TEntity>().ToString();
            return this._customFieldValuesManager.GetCollection(
                 c => c.EntityCode == entityCode && entitiesIds.Contains(c.FKId),
                 null,
                 null,
                 this._fieldsParamsFactory.CreateFieldsParams<CustomFieldValues>(x => x.Id, x => x.FKId));
        }

        private IEnumerable<CustomFieldValuesHistory> GetLastCustomValuesHistoryItems(IEnumerable<int> customFieldValuesIds)
        {
            List<CustomFieldValuesHistory> result = new List<CustomFieldValuesHistory>();
            // Grouping by FKId keeps one history item per custom field values row: the one with
            // the latest DateCreated.
            var cfvsHistoryGrouped = this._customFieldValuesHistoryManager.GetCollection(
                h => customFieldValuesIds.Contains(h.FKId))
                .GroupBy(h => h.FKId);

            foreach (var grouped in cfvsHistoryGrouped)
            {
                var latest = grouped.OrderByDescending(h => h.DateCreated).FirstOrDefault();
                if (latest != null)
                {
                    result.Add(latest);
                }
            }

            return result;
        }
    }
}
