/*
 * Collects item-change notifications in memory and sends them as one batch. Every SendNotification
 * overload only appends an ItemChangedRequest to the instance list, and nothing goes out until
 * SendQueuedNotifications runs. That call drops duplicates and hands the rest to the shared send
 * queue runner. The runner gets a callback that posts JSON to the NotifyChangesURL configured for
 * the app code, and the list is then emptied. Callers must call SendQueuedNotifications once their
 * changes are done, or the buffered requests are never sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using zenteRix.Models;

namespace ZALNETIA.Core.Business.Notifications
{

    public class QueuedNotificationSender : INotificationSender
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly IItemChangedSendQueueRunner _itemChangedSendQueueRunner;
        /// <summary>
        /// Buffered requests in call order; filled by SendNotification and cleared only after
        /// Enqueue returns in SendQueuedNotifications.
        /// </summary>
        private readonly List<ItemChangedRequest> _queue = new List<ItemChangedRequest>();

        public QueuedNotificationSender(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider, IItemChangedSendQueueRunner itemChangedSendQueueRunner)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _itemChangedSendQueueRunner = itemChangedSendQueueRunner;
        }

        [Obsolete("Please use SendNotification with eventType, senderToken and actionId parameters")]
        public void SendNotification(int projectId, string entityCode, int entityId)
        {
            // As in NotificationSender, the nulls bind to the string-token overload.
            SendNotification(projectId, entityCode, entityId, null, null, null);
        }

        /// <summary>
        /// Unlike the immediate sender, the URL is not looked up here, so requests are buffered
        /// even when no NotifyChangesURL is configured.
        /// </summary>
        private void SendNotification(int projectId, string entityCode, string entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            var request = new ItemChangedRequest
            {
                EntityCode = entityCode,
                Id = entityId,
                ProjId = projectId,
                EventType = eventType,
                SenderToken = senderToken,
                ActionId = actionId,
                IsSequential = isSequential,
                NoCache = !string.Equals(_globalSettingsProvider.ApplicationName, "ZALNETIA InternalAPI Service", StringComparison.CurrentCultureIgnoreCase)
            };

            _queue.Add(request);
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            SendNotification(projectId, entityCode, entityId.ToString(), eventType, senderToken, actionId, isSequential);
        }

        public void SendNotification(int projectId, string entityCode, Guid entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            SendNotification(projectId, entityCode, entityId.ToString("N"), eventType, senderToken, actionId, isSequential);
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            SendNotification(projectId, entityCode, entityId, eventType, senderToken.ToString(), actionId.ToString(), isSequential);
        }

        public void SendNotification(int projectId, string entityCode, Guid entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            SendNotification(projectId, entityCode, entityId, eventType, senderToken.ToString(), actionId.ToString(), isSequential);
        }

        /// <summary>
        /// Adds one request per project id; an empty sequence adds nothing.
        /// </summary>
        public void SendNotificationForProjects(IEnumerable<int> projectIds, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            foreach (var projectId in projectIds)
            {
                SendNotification(projectId, entityCode, entityId, eventType, senderToken, actionId, isSequential);
            }
        }

        public void SendNotificationForProjects(IEnumerable<int> projectIds, string entityCode, Guid entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            foreach (var projectId in projectIds)
            {
                SendNotification(projectId, entityCode, entityId, eventType, senderToken, actionId, isSequential);
            }
        }

        public void SendQueuedNotifications()
        {
            if (!_queue.Any())
                return;

            // With no URL configured the method returns before Clear, so the buffered requests
            // stay and go out on a later call.
            if (!_configProvider.TryGetValue(_globalSettingsProvider.AppCode, "NotifyChangesURL", out string requestUrl))
                return;

            // Requests sharing entity code, event type, id and project id collapse to the first
            // one added, whose sender token, action id, IsSequential and NoCache are kept. E.g.
            // two updates of id "12" in project 5 with the same event type but different action
            // ids send only the first action id.
            var requests = _queue.GroupBy(x => new { x.EntityCode, x.EventType, x.Id, x.ProjId })
                .Select(x => x.FirstOrDefault())
                .Where(x => x != null).ToArray();

            // Unlike NotificationSender, the callback serializes with SerializeToJson's default
            // arguments rather than passing false.
            _itemChangedSendQueueRunner.Enqueue(requests, request =>
            {
                try
                {
                    var json = request.SerializeToJson();

                    var byteArray = Encoding.UTF8.GetBytes(json);

                    var wr = WebRequest.Create(requestUrl);
                    wr.Method = "POST";
                    wr.ContentType = "application/json";
                    wr.ContentLength = byteArray.Length;
                    wr.Timeout = 3000;

                    var dataStream = wr.GetRequestStream();
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();

                    // Error status codes, timeouts and other failures are swallowed by the empty
                    // catch, so a lost post is neither reported nor re-queued.
                    var response = wr.GetResponse();
                    // ReSharper disable once UnusedVariable
                    var statusCode = ((HttpWebResponse)response).StatusCode;
                    response.Close();
                }
                catch (Exception)
                {
                }
            });

            // The buffer is cleared once Enqueue returns, whatever the posts' outcome; if Enqueue
            // throws, the requests stay buffered.
            _queue.Clear();
        }
    }
}
