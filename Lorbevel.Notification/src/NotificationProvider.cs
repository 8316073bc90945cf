/*
 * COM-visible implementation that hands each notification straight to an injected sender. Notify
 * and NotifySequential forward all six arguments unchanged and differ only in the final flag they
 * pass: false and true respectively.
 */
using ZALNETIA.Core.Contracts.Business;

namespace Lorbevel.Notification
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class NotificationProvider:INotificationProvider
    {
        private readonly INotificationSender _notificationSender;
        
        /// <summary>
        /// The sender is set only here and is never replaced afterwards.
        /// </summary>
        public NotificationProvider(INotificationSender notificationProvider)
        {
            _notificationSender = notificationProvider;
        }

        public void Notify(int projId, string entityCode, int id, string eventType, string senderToken, string actionId)
        {
            _notificationSender.SendNotification(projId, entityCode, id, eventType, senderToken, actionId, false);
        }

        public void NotifySequential(int projId, string entityCode, int id, string eventType, string senderToken, string actionId)
        {
            _notificationSender.SendNotification(projId, entityCode, id, eventType, senderToken, actionId, true);
        }
    }
}
