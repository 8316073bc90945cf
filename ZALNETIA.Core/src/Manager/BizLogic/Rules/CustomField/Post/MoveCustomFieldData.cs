/*
 * When an update renumbers a custom field, moves its stored column data from the old number to the
 * new one through a repository stored-procedure call. It then invalidates the cache for the
 * field's entity code and group and sends an Update notification for that group. Inserts, deletes
 * and updates that keep the number do nothing.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    /// <summary>
    /// Move column data in grid and custom value tables.
    /// 
    /// This rule should go last in the list of post actions, because it calls 
    /// the procedures which work directly with the DB bypassing API validations.
    /// </summary>
    public class MoveCustomFieldData : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly IQacRepositoryCache _qacRepositoryCache;
        private readonly INotificationSender _notificationSender;
        private readonly INotificationSendContext _notificationSendContext;

        public MoveCustomFieldData(ICustomFieldRepository customFieldRepository, IQacRepositoryCache qacRepositoryCache, INotificationSender notificationSender, INotificationSendContext notificationSendContext)
        {
            _customFieldRepository = customFieldRepository;
            _qacRepositoryCache = qacRepositoryCache;
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
        }

        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // A move needs both the old number and the new one, so inserts and deletes are
            // ignored.
            if (newEntity == null || oldEntity == null)
            {
                return;
            }

            // An unchanged number means no column data has to move.
            if (newEntity.Number == oldEntity.Number)
            {
                return;
            }

            // Group and entity code come from the new entity; the old entity supplies only the
            // source number.
            var groupId = newEntity.GroupId;
            var entityCode = newEntity.EntityCode;
            var oldNumber = oldEntity.Number;
            var newNumber = newEntity.Number;

            _customFieldRepository.SpMoveCustomFieldData(groupId, entityCode, oldNumber, newNumber);

            // Invalidation runs after the move, so later reads for this entity code and group do
            // not use cached data from before the move. The notification carries the caller's
            // sender token and a fresh Guid on each call.
            _qacRepositoryCache.Invalidate(entityCode, groupId);
            _notificationSender.SendNotification(groupId, entityCode, 0, "Update", _notificationSendContext.SenderToken, Guid.NewGuid(), false);

        }
    }
}
