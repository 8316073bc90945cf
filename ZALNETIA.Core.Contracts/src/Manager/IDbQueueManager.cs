namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    ///     Store queued items in DB.Uses DBQueue table
    /// </summary>
    public interface IDbQueueManager
    {
        /// <summary>
        ///     Add item to queue (DBQueue table)
        /// </summary>
        /// <param name="queueKey">DB Queue name</param>
        /// <param name="content">Content of DBQueue Record</param>
        void Enqueue(string queueKey, string content);


        /// <summary>
        ///     Read and remove first record in queue
        /// </summary>
        /// <param name="queueKey">DB Queue name</param>
        /// <returns>Content of first element in queue</returns>
        string Dequeue(string queueKey);

        /// <summary>
        /// Reads the first record of the named queue without removing it, unlike Dequeue.
        /// </summary>
        string Peek(string queueKey);

        /// <summary>
        /// Removes all records of the named queue.
        /// </summary>
        void Clear(string queueKey);


        /// <summary>
        /// Returns the number of records currently held in the named queue.
        /// </summary>
        int GetQueueCount(string queueKey);
    }
}
