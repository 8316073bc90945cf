/*
 * Runs one long-lived polling loop per connect queue and lets callers start, stop, pause and
 * remove those loops. Each loop is registered by queue key in a static dictionary that holds its
 * cancellation source and task. A loop ends either when that source is cancelled or when its key
 * is put on a lock-guarded stop list, which the loop checks before each dequeue. A connect has a
 * main queue and, when it synchronizes files, an attachment queue to which the main loop forwards
 * attachment items. Each other dequeued item is converted by a changed-fields processor and
 * applied through the Jira or QAC adapter depending on its direction, while bulk-sync end markers
 * close the synchronization instead.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.DataProviderAdapters;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.Queue;
using Collection = System.Collections.Generic;
using evsaRio.Models;
using evsaRio.Models.Constants;
using System.Collections.Generic;

namespace evsaRio.Queue
{
    public class QueueListenersController : IQueueListenersController
    {
        /// <summary>
        /// Static, so every controller instance shares this registry of running loops. An entry is
        /// replaced on restart and is not removed when a loop stops, so a key here does not mean
        /// its loop is still running.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Tuple<CancellationTokenSource, Task>> _ctsDictionary = new ConcurrentDictionary<string, Tuple<CancellationTokenSource, Task>>();
        /// <summary>
        /// Keys whose loop should exit at its next check. Guarded by locking on the list itself. It
        /// may hold a key more than once, and every copy is removed by the exiting loop or by a
        /// restart.
        /// </summary>
        private readonly Collection.List<string> _stopList = new Collection.List<string>();

        private readonly IProcessingInfoHolder _processingInfoHolder;
        private readonly IScopeSupportProvider _scopeSupportProvider;

        private readonly IConnectLogManager _logManager;
        private readonly IQACDataProviderAdapter _qacDataProviderAdapter;
        private readonly IBulkSyncStateHelper _bulkSyncStateHelper;

        private readonly ILogger _logger;

        public QueueListenersController(
            IProcessingInfoHolder processingInfoHolder,
            IQACDataProviderAdapter qacDataProviderAdapter,
            IScopeSupportProvider scopeSupportProvider,
            IBulkSyncStateHelper bulkSyncStateHelper,
            IConnectLogManager logManager)
        {
            _processingInfoHolder = processingInfoHolder;
            _qacDataProviderAdapter = qacDataProviderAdapter;
            _scopeSupportProvider = scopeSupportProvider;
            _bulkSyncStateHelper = bulkSyncStateHelper;
            _logManager = logManager;

            _logger = _logManager.GetLogger("Listeners Controller");
        }

        public void StartAllListeners()
        {
            _logger.Info("Starting listeners for all connects");
            // Connects are read inside a scope that is disposed once all listeners are started.
            // Each listener opens its own scope on its thread.
            using (_scopeSupportProvider.GetScope())
            {
                var settingsProvider = _scopeSupportProvider.GetInstance<IConnectorSettingsProvider>();
                var connects = settingsProvider.GetAllActiveConnects();
                foreach (var connect in connects)
                {
                    StartListener(connect);
                }
            }
        }

        public void StopAllListeners()
        {
            _logger.Info("Stopping all listeners");
            // Only marks loops for a graceful exit: no token is cancelled and nothing waits, so a
            // loop finishes its current item first. The queue is cleared under the same lock.
            foreach (var queueKey in _ctsDictionary.Keys)
            {
                lock (_stopList)
                {
                    _stopList.Add(queueKey);
                    // clear the queue for the connection
                    _processingInfoHolder.ClearQueue(queueKey);
                }
            }
        }

        public void PauseAllListeners()
        {
            _logger.Info("Pausing all listeners");
            // Same as stopping, except queued items are kept, so a later start processes them.
            foreach (var queueKey in _ctsDictionary.Keys)
            {
                lock (_stopList)
                {
                    _stopList.Add(queueKey);
                }
            }
        }

        private void StartListener(Connect connect)
        {
            StartListener(connect, false);

            // The attachment queue exists only for connects with SynchronizeFiles set, so the main
            // loop has somewhere to forward attachment items.
            if (connect.SynchronizeFiles)
            {
                StartListener(connect, true);
            }
        }

        private void StartListener(Connect connect, bool isAttachementQueue)
        {
            // A restart cancels the previous loop without waiting for it. For a short time the old
            // and new loops may both run on the same key, until the old one sees its token.
            var queueKey = connect.GenerateQueueKey(isAttachementQueue);

            // there's already a queue for this connect, so stop it first
            if (_ctsDictionary.TryGetValue(queueKey, out var value))
            {
                value.Item1.Cancel();
            }

            // remove from stoplist if present
            lock (_stopList)
            {
                // Must happen before the new task starts. Otherwise the new loop would find its
                // key on the stop list and exit on its first check.
                if (_stopList.Any(s => s == queueKey))
                {
                    _stopList.RemoveAll(qk => qk == queueKey);
                }
            }

            // create a new queue for this connect
            var cts = new CancellationTokenSource();
            // LongRunning gives the polling loop its own thread instead of holding a pool thread.
            // Passing the token means the task never runs if it is cancelled before being
            // scheduled.
            var task = Task.Factory.StartNew(() =>
            {
                ListenerEntryPoint(connect, isAttachementQueue, queueKey, cts.Token);
            }, cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            // Overwrites any entry for the key, dropping the reference to the cancelled loop.
            _ctsDictionary[queueKey] = new Tuple<CancellationTokenSource, Task>(cts, task);
        }

        public void AddListener(Connect connect)
        {
            _logger.Trace("Add queue listeners for Guid {0}", connect.Id);
            StartListener(connect);
        }

        public async Task RemoveListener(Connect connect)
        {
            _logger.Trace("removing queue listeners for Guid {0}", connect.Id);

            await RemoveListener(connect, connect.GenerateQueueKey(false), true);
            // The main queue is stopped and cleared first, so items it forwarded to the attachment
            // queue are cleared with that queue afterwards. The attachment queue is handled only
            // when SynchronizeFiles is set, matching how StartListener created it.
            if (connect.SynchronizeFiles) await RemoveListener(connect, connect.GenerateQueueKey(true), true);
        }

        public async Task PauseListener(Connect connect)
        {
            _logger.Info("pausing queue listeners for Guid {0}", connect.Id);
            // Blocks on both removals, so this method completes synchronously. The attachment key
            // is tried even without SynchronizeFiles; when no listener exists for it, this only
            // logs the missing-token warning.
            RemoveListener(connect, connect.GenerateQueueKey(false), false).Wait();
            RemoveListener(connect, connect.GenerateQueueKey(true), false).Wait();
        }

        /// <summary>
        /// Cancels the loop and also puts its key on the stop list once. It then blocks the calling
        /// thread, polling the task every millisecond until it ends. The registry entry is kept,
        /// and since nothing is awaited the returned task is already finished.
        /// </summary>
        private async Task RemoveListener(Connect connect, string queueKey, bool clearQueue)
        {
            if (!_ctsDictionary.ContainsKey(queueKey))
            {
                _logger.Warn("No cancellation token for guid {0}", queueKey);
                return;
            }

            // request cancellation
            _ctsDictionary[queueKey].Item1.Cancel();
            lock (_stopList)
            {
                if (_stopList.All(qk => qk != queueKey))
                {
                    _stopList.Add(queueKey);
                }
            }

            // wait for the queue to stop
            var task = _ctsDictionary[queueKey].Item2;
            // The queue is cleared only after the loop has ended, so the loop can no longer
            // dequeue from it or refill it.
            while (!(task.IsCanceled || task.IsCompleted || task.IsFaulted))
            {
                Thread.Sleep(1);
            }

            // make sure there's nothing left
            if (clearQueue) _processingInfoHolder.ClearQueue(queueKey);
        }
        
        /// <summary>
        /// Runs on the listener's own thread for its whole life. The scope and the objects resolved
        /// from it live until the loop exits, so per-connect values such as sender token and entity
        /// code are set once here, while per-item values are reset for every item.
        /// </summary>
        private void ListenerEntryPoint(Connect connect, bool isAttachementQueue, string queueKey, CancellationToken cancellationToken)
        {
            using (_scopeSupportProvider.GetScope())
            {
                var connectManager = _scopeSupportProvider.GetInstance<IConnectManager>();
                var connectLog = _logManager.GetConnectLogger("Processing queue item", connect.Id);

                _logger.Trace("Start listener for queue '{0}'", queueKey);

                var sendContext = _scopeSupportProvider.GetInstance<INotificationSendContext>();
                sendContext.SenderToken = connect.Id;
                sendContext.ProjectId = connect.ProjectId;

                var lorbevelContext = _scopeSupportProvider.GetInstance<ZALNETIA.Common.Contracts.ILorbevelRequestContext>();
                lorbevelContext.EntityCode = connect.EntityCode;

                var dataProvider = _scopeSupportProvider.GetInstance<IJiraDataProviderAdapter>();

                while (true)
                {
                    try
                    {
                        // if requested from the outside, cancel
                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logger.Info("Stopping listener for queue '{0}'", queueKey);
                            break;
                        }

                        lock (_stopList)
                        {
                            // A stop request removes every copy of the key, so a later start of
                            // the same key is not stopped at once.
                            if (_stopList.Any(s => s == queueKey))
                            {
                                _logger.Info("Stopping listener for queue {0} gracefully.", queueKey);
                                _stopList.RemoveAll(qk => qk == queueKey);
                                break;
                            }
                        }

                        // if a message is present, read it
                        if (_processingInfoHolder.TryDequeue(queueKey, out var currentProcessingInfo))
                        {
                            // The item is classified only for logging. An entity id without a Jira
                            // key and a Jira key with entity id 0 are traced; if both or neither
                            // are set, a warning is written.
                            if (currentProcessingInfo.EntityId != 0 && string.IsNullOrEmpty(currentProcessingInfo.JiraKey))
                            {
                                connectLog.Trace("Processing the dequeued QAComplete item {0}. Item ID: {1}.", currentProcessingInfo.EntityCode, currentProcessingInfo.EntityId);
                            }
                            else if (currentProcessingInfo.EntityId == 0 && !string.IsNullOrEmpty(currentProcessingInfo.JiraKey))
                            {
                                connectLog.Trace("Processing a dequeued Jira issue with the Jira key '{0}'.", currentProcessingInfo.JiraKey);
                            }
                            else
                            {
                                connectLog.Warn("Processing a queued item. QAComplete item ID: {0}, Jira key: {1}.", currentProcessingInfo.EntityId, currentProcessingInfo.JiraKey);
                            }

                            // Only the main loop forwards attachments; on the attachment queue
                            // they fall through and are processed below. Whether forwarded or
                            // skipped, the item is finished here, and continue also skips the
                            // one-millisecond pause.
                            if (currentProcessingInfo.EntityCode == ZALNETIA.Common.Constants.EntityCode.Attachments && !isAttachementQueue)
                            {
                                if (connect.SynchronizeFiles)
                                {
                                    var attachmentConnectGuid = connect.GenerateQueueKey(true);

                                    _processingInfoHolder.Enqueue(attachmentConnectGuid, currentProcessingInfo);
                                }
                                else
                                {
                                    connectLog.Trace("The synchronization of the attachment was skipped.");
                                }

                                continue;
                            }

                            // BulkSyncMarker
                            if (currentProcessingInfo.IsLastBulkSyncItem)
                            {
                                SetSynchronizationAsFinished(connect, currentProcessingInfo);
                                continue;
                            }

                            // Reset for every item because this context object is shared by all
                            // items of the loop: department from the connect's integration,
                            // project from the item, and no user.
                            lorbevelContext.DeptId = connect.Integration.DeptId;
                            lorbevelContext.ProjId = currentProcessingInfo.ProjectId;
                            lorbevelContext.UserId = 0;
                            lorbevelContext.UserEmail = string.Empty;

                            // Resolved for every item from the loop's scope. fieldConversionItems
                            // receives the log entries that the conversion produced.
                            var changedFieldsProcessor = _scopeSupportProvider.GetInstance<IChangedFieldsProcessor>();
                            var convertedProcessingInfo =
                                   changedFieldsProcessor.GetConvertedProcessingInfo(connect, currentProcessingInfo, out var fieldConversionItems);

                            var deleteEvent = convertedProcessingInfo.EventType.StartsWith("Delete");
                            // Changes are applied when the conversion left any changed fields, for
                            // a delete event (EventType starting with "Delete"), or when the raw
                            // item carries a qac_id field even though conversion dropped
                            // everything.
                            if (convertedProcessingInfo.ChangedFields.Any() || deleteEvent || currentProcessingInfo.ChangedFields.ContainsKey("qac_id"))
                            {
                                Guid entityInstanceId;
                                // ToJiraCloud goes through the Jira data provider adapter and
                                // every other direction through the QAC adapter. Both fill
                                // entityInstanceId and receive the loop's cancellation token.
                                if (convertedProcessingInfo.Direction == DirectionEnum.ToJiraCloud)
                                {
                                    dataProvider.ApplyChanges(connect, convertedProcessingInfo, out entityInstanceId,
                                        cancellationToken);
                                }
                                else
                                {
                                    _qacDataProviderAdapter.ApplyChanges(connect,
                                        convertedProcessingInfo, out entityInstanceId, cancellationToken);
                                }

                                // The last-sync time and the DB log are written only when the
                                // conversion produced log entries. Items that belong to a bulk
                                // synchronization leave the last-sync time unchanged.
                                if (fieldConversionItems.Any())
                                {
                                    if (currentProcessingInfo.BulkSyncId == null)
                                    {
                                        connectManager.UpdateLastSyncTime(connect.Id);
                                    }

                                    foreach (var entry in fieldConversionItems)
                                    {
                                        // The instance id is attached to each entry unless the
                                        // event is a delete or the adapter returned Guid.Empty.
                                        connectLog.AddToDbLog(entry.LogLevel.Ordinal,
                                            deleteEvent ? null : entityInstanceId == Guid.Empty ? null : (Guid?)entityInstanceId,
                                            entry.Message);
                                    }
                                }
                            }
                            else
                            {
                                connectLog.Warn("No converted changed fields's data to apply.");
                            }

                            // Traced even when nothing was applied.
                            connectLog.Trace("Changes set processed (EntityId={0} and JiraKey={1}).", currentProcessingInfo.EntityId, currentProcessingInfo.JiraKey);
                        }
                    }
                    // known exception that can occur when cancelling a task
                    catch (OperationCanceledException)
                    {
                        // An OperationCanceledException raised while processing ends the loop.
                        // Because it is caught here, the task finishes normally rather than as
                        // cancelled.
                        _logger.Info("Stopping listener for queue '{0}' (ex)", queueKey);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged and the loop moves on. The failed item was
                        // already dequeued and is not retried.
                        _logger.Error(ex, "Exception occurred");
                    }

                    // Pauses between iterations so an empty queue does not spin a core. Paths that
                    // use continue skip this pause.
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Throws when the marker carries no BulkSyncId. Otherwise it hands the connect, direction
        /// and id to the bulk-sync state helper.
        /// </summary>
        private void SetSynchronizationAsFinished(Connect connect, ProcessingInfo currentProcessingInfo)
        {
            if (currentProcessingInfo.BulkSyncId == null)
            {
                throw new ArgumentException($"ProcessingInfo does not contain synchronization Id for the connection {connect.Id}");
            }

            _bulkSyncStateHelper.SetSynchronizationFinished(connect, currentProcessingInfo.Direction, currentProcessingInfo.BulkSyncId.Value);
        }

        private void LogUnknownSyncMarkerError(Connect connect, ProcessingInfo processingInfo)
        {
            _logger.Warn($"Received synchronization end marker for unknown synchronization '{processingInfo.BulkSyncId}'. Connection Id value: {connect.Id}");
        }
    }
}
