/*
 * Queues change notifications for an entity and posts each one as JSON to a URL taken from
 * configuration. Every overload ends in the string-token SendNotification, which reads
 * "NotifyChangesURL" for the current app code, builds an ItemChangedRequest and hands it to the
 * queue runner together with a callback that does the HTTP POST. When and on which thread that
 * callback runs is decided by the runner, not here. The Guid overload turns its tokens into
 * strings, and the project-list method calls it once per project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using zenteRix.Models;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;


namespace ZALNETIA.Core.Business
{
    public class NotificationSender : INotificationSender
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly IItemChangedSendQueueRunner _itemChangedSendQueueRunner;

        public NotificationSender(
            IGlobalSettingsProvider globalSettingsProvider,
            IConfigProvider configProvider,
            IItemChangedSendQueueRunner itemChangedSendQueueRunner)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
            _itemChangedSendQueueRunner = itemChangedSendQueueRunner;
        }

        [Obsolete("Please use SendNotification with eventType, senderToken and actionId parameters")]
        public void SendNotification(int projectId, string entityCode, int entityId)
        {
            // The eventType, senderToken and actionId values are passed as null, and isSequential
            // keeps its default of false.
            SendNotification(projectId, entityCode, entityId, null, null, null);
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, string senderToken, string actionId, bool isSequential = false)
        {
            string requestUrl;
            // With no configured URL nothing is queued and the call returns without any signal to
            // the caller.
            if (!_configProvider.TryGetValue(_globalSettingsProvider.AppCode, "NotifyChangesURL", out requestUrl))
            {
                return;
            }

            var request = new ItemChangedRequest
            {
                EntityCode = entityCode,
                Id = entityId,
                ProjId = projectId,
                EventType = eventType,
                SenderToken = senderToken,
                ActionId = actionId,
                IsSequential = isSequential
            };

            // The callback captures requestUrl, so the URL read at enqueue time is the one used
            // when the item is actually sent.
            _itemChangedSendQueueRunner.Enqueue(request, (r) =>
            {
                // Every exception from serialising, connecting or reading the response is
                // swallowed, so a failed notification is neither reported nor retried here.
                try
                {
                    string json = r.SerializeToJson();
                    byte[] data = Encoding.UTF8.GetBytes(json);

                    WebRequest httpRequest = WebRequest.Create(requestUrl);
                    httpRequest.Method = "POST";
                    httpRequest.ContentType = "application/json";
                    httpRequest.ContentLength = data.Length;
                    // The timeout is in milliseconds, so GetRequestStream and GetResponse each
                    // wait at most 3 seconds.
                    httpRequest.Timeout = 3000;

                    Stream stream = httpRequest.GetRequestStream();
                    stream.Write(data, 0, data.Length);
                    stream.Close();

                    WebResponse httpResponse = httpRequest.GetResponse();
                    HttpStatusCode statusCode = ((HttpWebResponse)httpResponse).StatusCode;
                    httpResponse.Close();
                }
                catch (Exception)
                {
                }
            });
        }

        public void SendNotification(int projectId, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            // Guid.ToString() gives the default hyphenated form of 32 hex digits, for example
            // 8-4-4-4-12.
            SendNotification(projectId, entityCode, entityId, eventType, senderToken.ToString(), actionId.ToString(), isSequential);
        }

        public void SendNotificationForProjects(IEnumerable<int> projectIds, string entityCode, int entityId, string eventType, Guid senderToken, Guid actionId, bool isSequential = false)
        {
            // Each project id queues its own request, and an empty sequence queues nothing.
            foreach (var projectId in projectIds)
            { 
                SendNotification(projectId, entityCode, entityId, eventType, senderToken, actionId, isSequential);
            }
        }
    }
}
