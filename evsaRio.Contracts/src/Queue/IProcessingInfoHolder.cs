/*
 * Holds queues of ProcessingInfo keyed by string. Items are enqueued, and try-dequeue and try-peek
 * report success as a bool with the item as an out value. A queue can be cleared, and queue
 * statistics can be read per connect.
 */
using evsaRio.Models;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.Queue
{
    public interface IProcessingInfoHolder
    {
        void Enqueue(string queueKey, ProcessingInfo processingInfo);
        bool TryDequeue(string queueKey, out ProcessingInfo processingInfo);
        bool TryPeek(string queueKey, out ProcessingInfo processingInfo);
        void ClearQueue(string queueKey);

        QueuesStat GetConnectQueuesStat(Connect connect);
    }
}
