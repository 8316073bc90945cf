using System.Linq;

using evsaRio.Contracts;
using ZALNETIA.Common.Contracts;
using zenteRix.Models;
using zenteRix.Client.Contracts;
using System.Threading.Tasks;
using System;

namespace evsaRio.Notifications
{
    public class NotificationsListener : INotificationListener
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectorSettingsProvider _connectorSettingsProvider;
        private readonly INotificationClient _notificationClient;
        private readonly ILogger _logger;

        public NotificationsListener(IScopeSupportProvider scopeSupportProvider, IConnectorSettingsProvider connectorSettingsProvider,
            ILogManager logManager, INotificationClient notificationClient)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _connectorSettingsProvider = connectorSettingsProvider;
            _notificationClient = notificationClient;
            _logger = logManager.GetLogger("NotificationListener");
        }

        public void StartListening()
        {
            _logger.Trace("Get all projects");
            var projects = _connectorSettingsProvider.GetActiveConnectsBasicWithInstances()
                                                     .Select(cnn => cnn.ProjectId)
                                                     .Distinct()
                                                     .ToList();
            _logger.Trace("Found connects for project Ids:\n{0}", string.Join("\n", projects));
            _logger.Trace("NotificationServerUrl: {0}", _connectorSettingsProvider.NotificationServerUrl);

            foreach (var projectId in projects)
            {
                StartListenerForProject(projectId);
            }
        }

        public void StartListeningForProject(int projectId)
        {
            if (_notificationClient.ListeningProjects().Any(pid => pid == projectId))
            {
                _logger.Info("notifications for project {0} are already monitoring.", projectId);
                return;
            }

            StartListenerForProject(projectId);

        }

        private void StartListenerForProject(int projectId)
        {
            _logger.Trace("NotificationServerUrl: {0}", _connectorSettingsProvider.NotificationServerUrl);
            _notificationClient.ConnectAndListen(_connectorSettingsProvider.NotificationServerUrl, projectId, (ItemChangedResponse notif) =>
            {
                var taskFactory = new TaskFactory();
                taskFactory.StartNew(() =>
                {
                    try
                    {
                        using (_scopeSupportProvider.GetScope())
                        {
                            var notificationHandler = _scopeSupportProvider.GetInstance<INotificationHandler>();
                            notificationHandler.ProcessNotification(notif);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Notification processing error");
                    }
                }, TaskCreationOptions.PreferFairness);
            });
        }

        public void StopListening()
        {
            var projectIds = _notificationClient.ListeningProjects();
            if (projectIds == null)
            {
                _logger.Trace("_projects is null");
                return;
            }

            foreach (var projectId in projectIds)
            {
                _notificationClient.StopListening(projectId);
            }
        }
    }
}
