/*
 * Runs the initial synchronization of every active connection that has InitialSynchronization set,
 * using one task per connection, and stores for each the time to use as the lower bound of its
 * next run. Run starts the per-connection tasks and returns a task that waits for all of them and
 * logs their errors. Each task opens a scope, fills default request-context values, calls
 * InternalSynchronizeConnection and writes the returned time to the stored connection. Stop
 * cancels every token kept in the shared dictionary, and IsRunning inspects the task bag that Run
 * replaces on each call that finds connections.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio.InitialSynchronization
{
    public class InitialSynchronizer : IInitialSynchronizer
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectorSettingsProvider _connectorSettingsProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Null until Run first finds a connection, which IsRunning treats as not running.
        /// </summary>
        private ConcurrentBag<Task> _synchronizationTasks;
        /// <summary>
        /// Keyed by connection ID. A later Run overwrites the entry for the same connection, and
        /// this class never removes entries, so Stop cancels every source ever stored, including
        /// those of finished tasks.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, CancellationTokenSource> _ctsDictionary = new ConcurrentDictionary<Guid, CancellationTokenSource>();
        private readonly IConnectManager _connectManager;
        private readonly IQACInitialConnectSynchronizerAdapter _initialSynchronizerQacToJira;
        private readonly IJiraInitialConnectSynchronizerAdapter _initialSynchronizerJiraToQac;
        private readonly IConnectLogManager _logManager;

        public InitialSynchronizer(IScopeSupportProvider scopeSupportProvider, IConnectorSettingsProvider connectorSettingsProvider, IConnectManager connectManager, IQACInitialConnectSynchronizerAdapter initialSynchronizerQacToJira, IJiraInitialConnectSynchronizerAdapter initialSynchronizerJiraToQac, IConnectLogManager logManager)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _connectorSettingsProvider = connectorSettingsProvider;
            _connectManager = connectManager;
            _initialSynchronizerQacToJira = initialSynchronizerQacToJira;
            _initialSynchronizerJiraToQac = initialSynchronizerJiraToQac;
            _logManager = logManager;
            _logger = logManager.GetLogger("Initial synchronizer");
        }

        public Task Start(bool syncUpdated)
        {
            return Run(syncUpdated);
        }

        public void Stop()
        {
            // Cancelling only signals the tokens and does not wait for the tasks to end. A task
            // that has not started yet is not run at all, because the same token is given to
            // StartNew.
            _logger.Info("Stopping all started connect synchronizers.");

            foreach (var item in _ctsDictionary)
            {
                item.Value.Cancel();
            }

            _logger.Info("All started connect synchronizers stopped.");
        }

        private Task Run(bool syncUpdated)
        {
            _logger.Trace("Initial synchronization started.");
            var connections = _connectorSettingsProvider.GetAllActiveConnects()
                .Where(c => c.InitialSynchronization).ToArray();

            if (!connections.Any())
            {
                _logger.Trace("No connections.");
                // When no connection qualifies, the result is null instead of a task.
                return null;
            }

            _synchronizationTasks = new ConcurrentBag<Task>();

            foreach (var connect in connections)
            {
                var cts = new CancellationTokenSource();
                _ctsDictionary[connect.Id] = cts;

                _synchronizationTasks.Add(Task.Factory.StartNew(() =>
                {
                    using (_scopeSupportProvider.GetScope())
                    {
                        // The request context of this scope gets empty roles, an FKId of 0 when
                        // none is set, and a user ID of 0, so the adapters run with these values
                        // instead of a user's.
                        var requestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                        if (requestContext.Roles == null)
                        {
                            requestContext.Roles = new string[0];
                        }
                        if (!requestContext.FKId.HasValue)
                        {
							requestContext.FKId = 0;
                        }
                        requestContext.UserId = 0;
                        var logger = _logManager.GetConnectLogger("Initial synchronizer", connect.Id);
                        // Exceptions from the adapters are caught inside this call; a failed or
                        // cancelled run returns the previous time, so its window is taken again.
                        var onlyUpdatedAfter = this.InternalSynchronizeConnection(connect, syncUpdated, cts.Token);
                        // The connection record is read again rather than saving the in-memory
                        // connect object, so only OnlyUpdatedAfter is changed on the stored data.
                        var curConnectData = _connectManager.Get(connect.Id);
                        if (curConnectData == null)
                        {
                            logger.Error(Constants.LoggerMessages.ConnectionNotFoundInDb, connect.Id);
                        }
                        else
                        {
                            curConnectData.OnlyUpdatedAfter = onlyUpdatedAfter;
                            _connectManager.Update(curConnectData);
                        }
                    }
                }, cts.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default));
            }

            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // Per-task exceptions are logged here, so the returned task itself completes
                    // without fault.
                    Task.WaitAll(_synchronizationTasks.ToArray());
                }
                catch (AggregateException e)
                {
                    _logger.Error("Synchronization tasks finished with {0} error(s): '{1}'", e.InnerExceptions.Count, e.Message);
                    foreach (var innerException in e.InnerExceptions)
                    {
                        _logger.Error("Error in task: '{0}'", innerException.Message);
                    }
                    
                }
                catch (Exception e)
                {
                    _logger.Error("Synchronization tasks finished with error: '{0}'", e.Message);
                }

                _logger.Trace("Initial synchronization finished.");
            });
        }

        private DateTimeOffset? InternalSynchronizeConnection(ZALNETIA.Common.Domain.Connector.Connect connect, bool syncUpdated, CancellationToken token)
        {
            // The time is taken before either adapter runs, so an item changed during the run is
            // picked up again next time. For example, a run starting at 10:00 stores 10:00, and an
            // item edited at 10:05 falls after that bound.
            var onlyUpdatedAfter = DateTimeOffset.Now;
            var logger = _logManager.GetConnectLogger("Initial synchronizer", connect.Id);
            try
            {
                logger.Trace("Initial synchronization started.");

                // For Both, QAComplete to Jira runs first. An exception there skips the Jira to
                // QAComplete pass and keeps the old bound.
                if (connect.ConnectDirection == ConnectDirectionEnum.QacToJira
                    || connect.ConnectDirection == ConnectDirectionEnum.Both)
                {
					_initialSynchronizerQacToJira.SynchronizeConnection(connect.OnlyUpdatedAfter, onlyUpdatedAfter, syncUpdated, connect, token);
                }

                if (connect.ConnectDirection == ConnectDirectionEnum.JiraToQac
                    || connect.ConnectDirection == ConnectDirectionEnum.Both)
                {
					_initialSynchronizerJiraToQac.SynchronizeConnection(connect.OnlyUpdatedAfter, onlyUpdatedAfter, syncUpdated, connect, token);
                }

                logger.Trace("Initial synchronization for connectId {0} has finished.", connect.Id);
            }
            catch (Exception e)
            {
                logger.Error("Exception '{0}' occured during synchronization", e.Message, connect.Id);
                return connect.OnlyUpdatedAfter;
            }
            // A cancelled run keeps the previous bound, so the next run covers the interrupted
            // window again.
            return token.IsCancellationRequested ? connect.OnlyUpdatedAfter : onlyUpdatedAfter;
        }

        public bool IsRunning()
        {
            if (_synchronizationTasks != null)
            {
                // Any status that is not final (RanToCompletion, Faulted or Canceled) counts as
                // running.
                return _synchronizationTasks.Any(t => new[] { TaskStatus.Running, TaskStatus.Created
							, TaskStatus.WaitingForActivation, TaskStatus.WaitingToRun, TaskStatus.WaitingForChildrenToComplete}.Contains(t.Status));
            }
            return false;
        }
    }
}
