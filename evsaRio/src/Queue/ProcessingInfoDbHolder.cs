/*
 * Stores ProcessingInfo items in named database queues as JSON strings through the injected queue
 * manager, and reads them back by dequeue or peek. A concurrent map of per-key flags sits in front
 * of the database. A false flag means the last read found nothing, so reads skip the database
 * until Enqueue or a successful read sets the flag true again. Enqueue accepts only a key already
 * in that map, and only a read adds one, so each key must be read once before items for it are
 * stored.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.Models;
using ServiceStack.Text;

namespace evsaRio.Queue
{
    public class ProcessingInfoDbHolder : IProcessingInfoHolder
    {
        private readonly IDbQueueManager _dbQueueManager;

        public ProcessingInfoDbHolder(IDbQueueManagerSingleton dbQueueManager, ILogManager logManager)
        {
            _dbQueueManager = dbQueueManager;
            _logger = logManager.GetLogger("ProcessingInfo DB queue holder");
        }

        private readonly ILogger _logger;
        
        /// <summary>
        /// Per-key flag telling whether the database queue may hold items; reads treat a key
        /// missing from the map as true.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _queuesFlags = new ConcurrentDictionary<string, bool>();


        public void Enqueue(string queueKey, ProcessingInfo processingInfo)
        {
            // Keys that no read has registered yet are rejected with a warning, and the item is
            // dropped, not stored.
            if (!_queuesFlags.ContainsKey(queueKey))
            {
                _logger.Warn("db queue {0} is not found.", queueKey);
                return;
            }
            _logger.Trace("Enqueue processingInfo for db queue with key {0}. (EntityType: {1}, EntityId: {2}, ParentEntityId: {3}, JiraKey: {4}, JiraParentKey: {5}).", 
                queueKey, processingInfo.EntityCode, processingInfo.EntityId, processingInfo.ParentEntityId, processingInfo.JiraKey, processingInfo.JiraParentIssueKey);
            string serializedValue;
            // The scope keeps the null-value setting local to this call; with it, dictionary
            // entries whose value is null are written out instead of omitted.
            using (var configScope = JsConfig.BeginScope())
            {
                configScope.IncludeNullValuesInDictionaries = true;
                serializedValue = JsonSerializer.SerializeToString(processingInfo);
            }
            _dbQueueManager.Enqueue(queueKey, serializedValue);
            // Marking the key true after the write lets the next read go to the database, even if
            // an earlier read had found the queue empty.
            _queuesFlags.AddOrUpdate(queueKey, true, (key, oldValue) => true);
        }

        public bool TryDequeue(string queueKey, out ProcessingInfo processingInfo)
        {
            return CallQueueReadFunc(queueKey, _dbQueueManager.Dequeue, out processingInfo);
        }

        public bool TryPeek(string queueKey, out ProcessingInfo processingInfo)
        {
            return CallQueueReadFunc(queueKey, _dbQueueManager.Peek, out processingInfo);
        }

        /// <summary>
        /// Shared read path for dequeue and peek. It returns false with a null item when the key's
        /// flag is false or the database returns nothing; otherwise it deserializes the returned
        /// JSON. An unknown key counts as possibly non-empty, so its first read always reaches the
        /// database.
        /// </summary>
        internal bool CallQueueReadFunc(string queueKey, System.Func<string, string> queueReadFunc, out ProcessingInfo processingInfo)
        {
            var success = false;
            processingInfo = null;
            if (!_queuesFlags.TryGetValue(queueKey, out var areMessagesPossible))
            {
                areMessagesPossible = true;
            }

            if (areMessagesPossible)
            {
                // The key is marked false before the read, so an Enqueue that lands after the
                // read sets it true again. Later reads return false without a database call
                // until Enqueue or a successful read marks the key true.
                _queuesFlags.AddOrUpdate(queueKey, false, (key, oldValue) => false);
                var serializedValue = queueReadFunc.Invoke(queueKey);
                // A null, empty or whitespace string from the queue manager is taken to mean an
                // empty queue.
                success = !string.IsNullOrWhiteSpace(serializedValue);
                _logger.Trace("Result of {0} for db queue with key {1}: {2}",
                    queueReadFunc.Method.Name, queueKey, success);
                if (success)
                {
                    // A successful peek also sets the flag true, since the peeked item is still
                    // queued and later reads must reach it.
                    _queuesFlags.AddOrUpdate(queueKey, true, (key, oldValue) => true);
                    processingInfo = JsonSerializer.DeserializeFromString<ProcessingInfo>(serializedValue);
                    _logger.Trace("{0} got one item from db queue with key {1}", queueReadFunc.Method.Name, queueKey);
                    _logger.Trace("Dequeued processingInfo for db queue with key {0}. (EntityType: {1}, EntityId: {2}, ParentEntityId: {3}, JiraKey: {4}, JiraParentKey: {5}).",
                        queueKey, processingInfo.EntityCode, processingInfo.EntityId, processingInfo.ParentEntityId, processingInfo.JiraKey, processingInfo.JiraParentIssueKey);
                }
                else
                {
                    // After an empty read the key stays false as set before the read.
                }
            }

            return success;
        }

        public void ClearQueue(string queueKey)
        {
            _logger.Trace("Try to clear queue {0}", queueKey);
            // Only the database queue is cleared and the key's flag is left as it was. A key
            // marked true costs one more database read before it reads as empty.
            _dbQueueManager.Clear(queueKey);
            _logger.Info("Cleared queue {0}", queueKey);
        }

        public QueuesStat GetConnectQueuesStat(Connect connect)
        {
            // Holds counts for the two keys the connection generates with false and true;
            // Dictionary.Add throws if both keys are the same.
            var dict = new Dictionary<string, int>(2);
            AddQueueCount(connect.GenerateQueueKey(false), dict);
            AddQueueCount(connect.GenerateQueueKey(true), dict);
            return new QueuesStat(dict);
        }

        private void AddQueueCount(string queueKey, IDictionary<string, int> dict)
        {
            // The count comes straight from the database and ignores the flags.
            dict.Add(queueKey, _dbQueueManager.GetQueueCount(queueKey));
        }
    }
}
