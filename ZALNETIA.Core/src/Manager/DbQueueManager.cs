/*
 * Passes named-queue operations straight to the repository. Each method hands its queue key, plus
 * the content for Enqueue, to one repository call and returns that call's result unchanged. The
 * manager keeps no state of its own, so ordering, emptiness and concurrency come from the
 * repository.
 */
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class DbQueueManager : IDbQueueManager
    {
        private readonly IDbQueueRepository _dbQueueRepository;

        public DbQueueManager(IDbQueueRepository dbQueueRepository)
        {
            _dbQueueRepository = dbQueueRepository;
        }

        public void Enqueue(string queueKey, string content)
        {
            _dbQueueRepository.SpItgDbQueueEnqueue(queueKey, content);
        }

        public string Dequeue(string queueKey)
        {
            return _dbQueueRepository.SpItgDbQueueDequeue(queueKey);
        }

        public string Peek(string queueKey)
        {
            return _dbQueueRepository.SpItgDbQueuePeek(queueKey);
        }

        public void Clear(string queueKey)
        {
            _dbQueueRepository.SpItgDbQueueClear(queueKey);
        }

        public int GetQueueCount(string queueKey)
        {
            return _dbQueueRepository.GetQueueCount(queueKey);
        }
    }
}
