/*
 * Tells team task boards to refresh when an existing planned entity changes its planning status or
 * its assignee. Process needs both the old and the new entity, so a missing side sends nothing. It
 * also does nothing when status and assignee are both unchanged. Otherwise it sends one
 * notification for the old status and assignee and one for the new pair, so both the former and
 * the current combinations get a message.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Post
{
    using IHasAssignee = ZALNETIA.Common.Domain.Interface.IHasAssignee;

    public class SendPlanningStatusChangedNotification<T> : IBizPostRule<T> where T : class, IEntity, ZALNETIA.Common.Domain.Interface.IHasPlanning, IHasAssignee
    {
        private readonly INotificationSender _notificationSender;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly ILorbevelRequestContext _requestContext;

        public SendPlanningStatusChangedNotification(INotificationSender notificationSender,
            INotificationSendContext notificationSendContext,
            ILorbevelRequestContext requestContext)
        {
            _notificationSender = notificationSender;
            _notificationSendContext = notificationSendContext;
            _requestContext = requestContext;
        }

        public void Process(T newEntity, T oldEntity)
        {
            if (newEntity == null || oldEntity == null) return;

            var oldStatus = oldEntity.GetPlanningStatus();
            var oldAssignee = oldEntity.AssigneeUserId;
            var newStatus = newEntity.GetPlanningStatus();
            var newAssignee = newEntity.AssigneeUserId;

            // A change in either field is enough. For example, reassigning from user 4 to user 9
            // with the same status sends one message for user 4 and one for user 9.
            if (oldStatus == newStatus && oldAssignee == newAssignee)
                return;

            SendNotification(oldStatus, oldAssignee);
            SendNotification(newStatus, newAssignee);

        }

        private void SendNotification(EntityPlanningStatus status, int assigneeUserId)
        {
            // An Unknown status produces no message, so a change away from Unknown sends only the
            // message for the new pair.
            if (status == EntityPlanningStatus.Unknown) return;

            var projId = _requestContext.ProjId;
            var entityCode = EntityExtension.GetEntityCode<T>();

            // The key joins the entity code with the lowercased status name. The assignee id is
            // passed as the entity id, and each call gets a fresh action id.
            _notificationSender.SendNotification(projId,
                $"{entityCode}-{status.ToString().ToLower()}",
                entityId: assigneeUserId,
                eventType: "TeamTaskBoard:Update",
                senderToken: _notificationSendContext.SenderToken,
                actionId: Guid.NewGuid());

        }

    }
}
