/*
 * Applies changed connection or integration settings to the running synchronization. For one
 * connection it loads it and pushes its settings to Jira. It then restarts the queue listener and
 * project notifications when the connection and its integration are active, or removes the
 * listener when they are not. An active connection that has synced before gets its field mapping
 * changes processed, while one that never synced gets unstarted initial sync tasks back if initial
 * synchronization is enabled. The integration-level method repeats this for each connection, then
 * runs the collected tasks in the background, Jira-to-QAC before QAC-to-Jira.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Constants;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.WebHooks;

namespace evsaRio.SettingsChange
{
    public class SettingsChangeHelper : ISettingsChangeHelper
    {
        private readonly IQueueListenersController _queueListenersController;
        private readonly IConnectManager _connectManager;
        private readonly INotificationListener _notificationListener;
        private readonly IPushNewSettingsToJiraHelper _pushNewSettingsToJiraHelper;
        private readonly IFieldMappingChangesHelper _fieldMappingChangesHelper;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectLogManager _logManager;
        private readonly ILogger _logger;

        public SettingsChangeHelper(IQueueListenersController queueListenersController
            , IConnectManager connectManager, INotificationListener notificationListener
            , IPushNewSettingsToJiraHelper pushNewSettingsToJiraHelper
            , IFieldMappingChangesHelper fieldMappingChangesHelper
            , IScopeSupportProvider scopeSupportProvider
            , IConnectLogManager logManager)
        {
            _queueListenersController = queueListenersController;
            _connectManager = connectManager;
            _notificationListener = notificationListener;
            _pushNewSettingsToJiraHelper = pushNewSettingsToJiraHelper;
            _fieldMappingChangesHelper = fieldMappingChangesHelper;
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _logger = logManager.GetLogger("SettingsChangeHelper");
        }

        public ISyncTasks ConnectSettingsChangeProcess(Guid connectId)
        {
            // UserId is set to 0 on the scoped request context before any manager call is made.
            var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
            lorbevelRequestContext.UserId = 0;

            var syncTask = (ISyncTasks) null;

            Connect connect = null;
            try
            {
                // Only NotFoundException is caught here, giving a null result; any other exception
                // from the lookup reaches the caller, since it is outside the later try.
                connect = _connectManager.Get(connectId);
            }
            catch (NotFoundException)
            {
                _logger.Info("connect with id {0} is not found.", connectId);
            }

            if (connect == null)
            {
                return null;
            }

            IConnectLogger logger = _logManager.GetConnectLogger("SettingsChangeHelper", connect.Id);

            try
            {
                if (!ShouldInstanceBeProcessed(connect.IntegrationId)) return null;

                // The context entity code becomes the connection's own for the remaining calls,
                // and the field mapping step restores it afterwards.
                lorbevelRequestContext.EntityCode = connect.EntityCode;

                _pushNewSettingsToJiraHelper.PushNewSettingsToJira(connect);

                if (connect.IsActive && connect.Integration.IsActive)
                {
                    // The pause is awaited before AddListener, so the listener is added again only
                    // after the pause has completed.
                    _queueListenersController.PauseListener(connect).Wait();
                    _queueListenersController.AddListener(connect);
                    _notificationListener.StartListeningForProject(connect.ProjectId);

                    // A non-null LastSyncTime marks a connection that has synced before, so only
                    // its mapping changes are processed and no initial sync task is returned.
                    if (connect.LastSyncTime != null)
                    {
                        var downStreamEntityCode = lorbevelRequestContext.EntityCode;

                        try
                        {
                            // The entity code is switched to ConnectorMappingItem only for the
                            // mapping step. The finally restores the saved code even when that
                            // step throws, before the outer catch logs the error.
                            lorbevelRequestContext.EntityCode = EntityCode.ConnectorMappingItem;
                            _fieldMappingChangesHelper.ProcessFieldMappingChanges(connect);
                        }
                        finally
                        {
                            lorbevelRequestContext.EntityCode = downStreamEntityCode;
                        }
                    }
                    else
                    {
                        logger.Trace("This is a new synchronization connection.");
                        syncTask = StartInitialConnectionIfNeeded(connect);
                    }
                }
                else
                {
                    // For an inactive connection or integration the listener is removed and the
                    // result stays null.
                    _queueListenersController.RemoveListener(connect).Wait();
                }
            }
            catch (Exception ex)
            {
                // Errors after the lookup are logged against the connection and not rethrown. The
                // result is then null, since its assignment is the last step of the try.
                logger.Error(ex, $"An error occurred when processing connection settings with the ID '{connectId}'.");
            }

            return syncTask;
        }

        public void RemoveConnectionSettings(Guid connectId)
        {
            Connect connect = null;
            try
            {
                connect = _connectManager.Get(connectId);
            }
            catch (NotFoundException)
            {
                _logger.Info("connect with id {0} is not found.", connectId);
            }

            if (connect == null)
            {
                return;
            }

            IConnectLogger logger = _logManager.GetConnectLogger("SettingsChangeHelper", connect.Id);

            try
            {
                // Settings are removed from Jira before the listener, and the listener removal is
                // awaited; if the Jira step throws, the listener is left in place and the error is
                // logged.
                if (!ShouldInstanceBeProcessed(connect.IntegrationId)) return;

                _pushNewSettingsToJiraHelper.RemoveSettingsFromJira(connect);
                _queueListenersController.RemoveListener(connect).Wait();

                logger.Trace("Synchronization connection {0} has been removed.", connectId);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"An error occurred when processing connection settings with the ID '{connectId}'.");
            }
        }

        private SyncTasks StartInitialConnectionIfNeeded(Connect connect)
        {
            IConnectLogger logger = _logManager.GetConnectLogger("SettingsChangeHelper", connect.Id);

            if (!connect.InitialSynchronization)
            {
                logger.Trace("No initial synchronization is required.");
                return null;
            }

            // Both adapters receive this same finish time, so the two directions stop at one
            // common moment.
            var finishDTOffset = DateTimeOffset.Now;

            Task qacToJiraSyncTask = null;
            Task jiraToQacSyncTask = null;

            var cancelTokenSource = new CancellationTokenSource();

            if (connect.ConnectDirection == ConnectDirectionEnum.Both || connect.ConnectDirection == ConnectDirectionEnum.QacToJira)
            {
                // new Task creates a task that has not started; it runs only once something starts
                // it, which this method does not do. A cancelled token stops it before it begins.
                qacToJiraSyncTask = new Task(() =>
                    {
                        // Each task opens its own scope and sets UserId to 0 on the context
                        // resolved there, since the body runs only after this method has returned.
                        using (_scopeSupportProvider.GetScope())
                        {
                            var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                            lorbevelRequestContext.UserId = 0;

                            var qacInitialSynchronizerAdapter =
                                (IInitialConnectSynchronizerAdapter) _scopeSupportProvider.GetInstance<IQACInitialConnectSynchronizerAdapter>();
                            qacInitialSynchronizerAdapter.SynchronizeConnection(null, finishDTOffset, false, connect,
                                cancelTokenSource.Token);
                        }
                    }
                    , cancelTokenSource.Token, TaskCreationOptions.AttachedToParent);
            }
            // Direction Both creates both tasks; a one-way direction leaves the other task null
            // inside the returned SyncTasks.
            if (connect.ConnectDirection == ConnectDirectionEnum.Both || connect.ConnectDirection == ConnectDirectionEnum.JiraToQac)
            {
                jiraToQacSyncTask = new Task(() =>
                    {
                        using (_scopeSupportProvider.GetScope())
                        {
                            var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                            lorbevelRequestContext.UserId = 0;

                            var jiraInitialSynchronizerAdapter =
                                (IInitialConnectSynchronizerAdapter)_scopeSupportProvider.GetInstance<IJiraInitialConnectSynchronizerAdapter>();
                            jiraInitialSynchronizerAdapter.SynchronizeConnection(null, finishDTOffset, false, connect, cancelTokenSource.Token);
                        }
                    }
                    , cancelTokenSource.Token, TaskCreationOptions.AttachedToParent);
            }

            // SyncTasks takes the Jira-to-QAC task first and the QAC-to-Jira task second.
            return new SyncTasks(jiraToQacSyncTask, qacToJiraSyncTask);
        }

        /// <summary>
        /// Returns true for every id, so each caller's guard passes and processing always
        /// continues.
        /// </summary>
        private bool ShouldInstanceBeProcessed(Guid instanceGuid)
        {
            return true;
        }

        public void InstanceSettingsChangeProcess(Guid instanceId)
        {
            var instId = instanceId;

            if (!ShouldInstanceBeProcessed(instId)) return;

            // Every connection of the integration is processed, active or not, each through the
            // single-connection method.
            var connects = _connectManager.GetCollection(conn => conn.IntegrationId == instId);

            // ToList runs the per-connection processing here, synchronously, before the background
            // task starts; null results are dropped.
            var syncTaskList = connects.Select(connect => ConnectSettingsChangeProcess(connect.Id)).Where(t => t != null).ToList();

            var cancelTokenSource = new CancellationTokenSource();

            // The task runs on the default thread-pool scheduler and the method returns without
            // waiting; AttachedToParent makes an enclosing parent task wait for it to finish.
            Task.Factory.StartNew(() =>
            {
                var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                lorbevelRequestContext.UserId = 0;

                // RunJiraToQacSync is called for every task set before RunQacToJiraSync is called
                // for any, all with the same new cancellation source.
                syncTaskList.ForEach(t => t.RunJiraToQacSync(cancelTokenSource));
                syncTaskList.ForEach(t => t.RunQacToJiraSync(cancelTokenSource));
            }, 
            cancelTokenSource.Token, 
            TaskCreationOptions.AttachedToParent, 
            TaskScheduler.Default);
        }
    }
}
