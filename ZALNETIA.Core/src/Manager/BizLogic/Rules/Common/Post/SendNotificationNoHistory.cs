/*
 * Turns each entity change into one SendNotification call, deriving Add, Update or Delete from
 * which of the new and old entities is present. The bulk overload pairs the two lists by index and
 * passes each pair to ProcessEntity. Project, sender token and the sequential flag come from the
 * shared INotificationSendContext, while every notification gets its own new token.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    public class SendNotificationNoHistory<TEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<Int32>
    {
        #region Fields
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender _notificationSender;
        #endregion Fields
        #region Constructors
        public SendNotificationNoHistory(
            INotificationSendContext notificationSendContext,
            INotificationSender notificationSender)
        {
            _notificationSendContext = notificationSendContext;
            _notificationSender = notificationSender;
        }
        #endregion
        #region Public Methods
        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            // Returns only when both sides are null; a pair with just one side present still sends
            // a notification.
            if (newEntity == null && oldEntity == null)
            {
                return;
            }
            ProcessEntity(newEntity, oldEntity);
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null && oldEntities == null)
            {
                return;
            }
            // The count comes from newEntities when it is present, otherwise from oldEntities. For
            // example, newEntities null and oldEntities of 3 gives 3 Delete notifications. When
            // both lists are given, the i-th items are treated as the same entity.
            var listCount = newEntities?.Count ?? oldEntities?.Count ?? 0;
            for (int i = 0; i < listCount; i++)
            {
                var newItem = newEntities?[i];
                var oldItem = oldEntities?[i];
                ProcessEntity(newItem, oldItem);
            }
        }
        #endregion
        #region Private Methods
        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            // A new token is made for every entity, so in a bulk call each notification has its
            // own token while senderToken stays shared.
            Guid notificationTokenId = Guid.NewGuid();
            Int32 projectId = _notificationSendContext.ProjectId;
            Guid senderToken = _notificationSendContext.SenderToken;
            // Uses the id from newEntity, falls back to oldEntity for deletes, and uses 0 when
            // both are null, which can only happen through per-index items in the bulk overload.
            var entityId = (newEntity as IIdentifiableEntity<int>)?.Id ?? (oldEntity as IIdentifiableEntity<int>)?.Id ?? 0;
            string entityName = EntityExtension.GetEntityName<TEntity>();
            // Both present gives Update, only new gives Add, and only old (or neither) gives
            // Delete.
            string actionName = newEntity != null && oldEntity != null ? "Update" : (newEntity != null ? "Add" : "Delete");
            bool isSequential = _notificationSendContext.IsSequentialRequest;

            _notificationSender.SendNotification(projectId, entityName, entityId, actionName, senderToken, notificationTokenId, isSequential);
        }
        #endregion
    }
}
