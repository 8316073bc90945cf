/*
 * Sends item-change notifications one at a time. Each public overload turns its ids into strings
 * and funnels into the private SendNotification. That method builds a single ItemChangedRequest
 * and hands it at once to the shared send queue runner, with a callback that posts JSON to the URL
 * configured under NotifyChangesURL for the current app code. Nothing is buffered here, so
 * SendQueuedNotifications is not supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using zenteRix.Models;

namespace ZALNETIA.Core.Business.Notifications
{

    public class NotificationSender : INotificationSender
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly IItemChangedSendQueueRunner _itemChangedSendQueueRunner;

        public NotificationSender(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider, IItemChangedSendQueueRunner itemChangedSendQueueRunner)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _itemChangedSendQueueRunner = itemChangedSendQueueRunner;
        }

        [Obsolete("Please use SendNotification with eventType, senderToken and actionId parameters")]
        public void SendNotification(int projectId, string entityCode, int entityId)
        {
            // The null literals cannot convert to Guid, so this binds to the string-token overload
            // and sends no event type, sender token or action id.
            SendNotification(projectId, entityCode, entityId, null, null, null);
        }

        private void SendNotification(int projectId, string entityCode, string entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            // Without a configured URL the call returns before anything is enqueued, so the
            // notification is dropped rather than kept.
            if (!_configProvider.TryGetValue(_globalSettingsProvider.AppCode, "NotifyChangesURL", out string requestUrl))
                return;

            // NoCache is false only when ApplicationName equals the given service name, compared
            // case-insensitively under the current culture; any other application sets it to true.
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

            // Each call enqueues its own one-element array, so N calls give N separate enqueued
            // batches; requestUrl is captured by the callback.
            _itemChangedSendQueueRunner.Enqueue(new[] { request }, requests =>
            {
                try
                {
                    // The whole array is posted as one JSON body, in the hub's names whatever the process's JSON naming.
                    var json = requests.SerializeToJson(false);
                    var byteArray = Encoding.UTF8.GetBytes(json);

                    var wr = WebRequest.Create(requestUrl);
                    wr.Method = "POST";
                    wr.ContentType = "application/json";
                    // ContentLength is the UTF-8 byte count, not the string length, and has to be
                    // set before the request stream is opened.
                    wr.ContentLength = byteArray.Length;
                    // The 3000 ms timeout bounds the waits for the request stream and for the
                    // response.
                    wr.Timeout = 3000;

                    var dataStream = wr.GetRequestStream();
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();

                    // GetResponse throws WebException for error status codes; that, a timeout or a
                    // bad URL lands in the empty catch, so a failed post is dropped and no
                    // exception leaves the callback.
                    var response = wr.GetResponse();
                    // ReSharper disable once UnusedVariable
                    var statusCode = ((HttpWebResponse)response).StatusCode;
                    response.Close();
                }
                catch (Exception)
                {
                }
            });
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            // An int id is sent as its decimal string, e.g. 42 becomes "42".
            SendNotification(projectId, entityCode, entityId.ToString(), eventType, senderToken, actionId, isSequential);
        }

        public void SendNotification(int projectId, string entityCode, Guid entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            // Guid ids use the "N" format: 32 hex digits without hyphens or braces.
            SendNotification(projectId, entityCode, entityId.ToString("N"), eventType, senderToken, actionId, isSequential);
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            // Guid tokens use the default "D" format with hyphens, unlike entity ids.
            SendNotification(projectId, entityCode, entityId, eventType, senderToken.ToString(), actionId.ToString(), isSequential);
        }

        public void SendNotification(int projectId, string entityCode, Guid entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            SendNotification(projectId, entityCode, entityId, eventType, senderToken.ToString(), actionId.ToString(), isSequential);
        }

        public void SendNotificationForProjects(IEnumerable<int> projectIds, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            // One request per project id; an empty sequence sends nothing, and a repeated id is
            // sent again.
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
            // Every call throws, since this sender enqueues each request when it is made.
            throw new NotSupportedException("This sender does not support Queued notifications");
        }
    }
}
