/*
 * Keeps ProcessingInfo items in process memory, one thread-safe first-in-first-out queue per key,
 * behind the same holder interface as the database version. Enqueue creates a key's queue on first
 * use. Reads on an unknown key return false with a null item. ClearQueue drops the whole queue, so
 * the next Enqueue starts a fresh one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;

using evsaRio.Contracts.Queue;
using evsaRio.Models;

namespace evsaRio.Queue
{
    public class ProcessingInfoInMemoryHolder : IProcessingInfoHolder
    {
        private readonly ILogger _logger;

        public ProcessingInfoInMemoryHolder(ILogManager logManager)
        {
            _logger = logManager.GetLogger("ProcessingInfo queues holder");
        }

        private readonly ConcurrentDictionary<string, ConcurrentQueue<ProcessingInfo>> _queuesDictionary = new ConcurrentDictionary<string, ConcurrentQueue<ProcessingInfo>>();

        public void Enqueue(string queueKey, ProcessingInfo processingInfo)
        {
            _logger.Trace("Enqueue processingInfo for queueKey {0}", queueKey);
            // GetOrAdd returns the existing queue when the key is present, and the new queue
            // passed in is then discarded.
            var queue = _queuesDictionary.GetOrAdd(queueKey, new ConcurrentQueue<ProcessingInfo>());
            queue.Enqueue(processingInfo);
            _logger.Trace("queue length for queueKey {0}: {1}", queueKey, queue.Count);
        }

        public bool TryDequeue(string queueKey, out ProcessingInfo processingInfo)
        {
            if (!_queuesDictionary.ContainsKey(queueKey))
            {
                processingInfo = null;
                return false;
            }
            // On an empty queue TryDequeue returns false and sets the item to null.
            var success =_queuesDictionary[queueKey].TryDequeue(out processingInfo);
            if (success)
            {
                _logger.Trace("Result of TryDequeue for queueKey {1}: {0}\nqueue length: {2}", success, queueKey,
                    _queuesDictionary[queueKey].Count);
            }
            return success;
        }

        public bool TryPeek(string queueKey, out ProcessingInfo processingInfo)
        {
            if (!_queuesDictionary.ContainsKey(queueKey))
            {
                processingInfo = null;
                return false;
            }
            // Peek returns the head item without removing it, so repeated calls give the same item
            // until it is dequeued.
            var success = _queuesDictionary[queueKey].TryPeek(out processingInfo);
            if (success)
            {
                _logger.Trace("Result of TryPeek for queueKey {1}: {0}\nqueue length: {2}", success, queueKey,
                    _queuesDictionary[queueKey].Count);
            }
            return success;
        }

        public void ClearQueue(string queueKey)
        {
            _logger.Trace("Try to clear queue {0}", queueKey);
            // Removing the dictionary entry discards every item in that queue at once; a missing
            // key is ignored and only the trace is logged.
            if (_queuesDictionary.TryRemove(queueKey, out var _))
            {
                _logger.Info("Clearing queue {0}", queueKey);
            }
        }

        public QueuesStat GetConnectQueuesStat(Connect connect)
        {
            var dict = new Dictionary<string, int>(2);
            AddQueueCount(connect.GenerateQueueKey(false), dict);
            AddQueueCount(connect.GenerateQueueKey(true), dict);
            return new QueuesStat(dict);
        }

        private void AddQueueCount(string queueKey, IDictionary<string, int> dict)
        {
            var count = 0;
            // A key with no queue yet reports a count of 0 instead of being left out, so both
            // generated keys appear in the result.
            if (_queuesDictionary.TryGetValue(queueKey, out var queue))
            {
                count = queue.Count;
            }
            dict.Add(queueKey, count);
        }
    }
}
