/*
 * Post-save rule that turns a custom field add, update or delete into one notification. The
 * project, sender token and sequencing flag come from the notification send context, and the
 * entity code comes from the request context. Each call sends at most one notification, and none
 * when both entities are null.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    public class SendNotificationForCustomField : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly INotificationSender _notificationSender;

        public SendNotificationForCustomField(
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            INotificationSender notificationSender)
        {
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
            _notificationSender = notificationSender;
        }

        /// <summary>
        /// The notification ID is the field number; the method name tells add, update or delete by
        /// which of the two entities exist.
        /// </summary>
        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // With neither entity there is nothing to report. Returning here also keeps the
            // oldEntity.Number read below from hitting a null reference.
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            // A fresh GUID on every call gives each save its own distinct notification.
            var notificationId = Guid.NewGuid();
            var senderToken = _notificationSendContext.SenderToken;
            var projectId = _notificationSendContext.ProjectId;
            var fkId = (newEntity != null) ? newEntity.Number : oldEntity.Number;
            // The entity code comes from the request context, not from the field's own EntityCode
            // property.
            var entityCode = _requestContext.EntityCode.ToString();
            // Both present means update; only new means add; only old means delete.
            var methodName = (newEntity != null && oldEntity != null) ? "CfUpdate" : ((oldEntity == null) ? "CfAdd" : "CfDelete");
            // The sequencing flag is passed on unchanged from the send context.
            var isSequentialRequest = _notificationSendContext.IsSequentialRequest;

            _notificationSender.SendNotification(projectId, entityCode, fkId, methodName, senderToken, notificationId, isSequentialRequest);
        }
    }
}
