/*
 * Queue operations are addressed by a string queueKey: string content is enqueued, peeked or
 * dequeued, and GetQueueCount returns an int.
 */
namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDbQueueRepository
    {
        void SpItgDbQueueEnqueue(string queueKey, string content);

        string SpItgDbQueuePeek(string queueKey);

        string SpItgDbQueueDequeue(string queueKey);

        void SpItgDbQueueClear(string queueKey);

        int GetQueueCount(string queueKey);
    }
}
