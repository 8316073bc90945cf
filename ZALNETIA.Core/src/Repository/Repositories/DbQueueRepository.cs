/*
 * Wraps a database-backed keyed queue: enqueue, peek, dequeue and clear each run a stored
 * procedure, and the count is a direct OrmLite query on the queue table. Every method opens its
 * own write connection and then takes one static lock, so within a process only one queue
 * operation runs at a time, across all instances and all queue keys. Peek and dequeue read the
 * procedure's return value as a string and give null when it is not one.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DbQueueRepository : IDbQueueRepository
    {
        /// <summary>
        /// Static, so it is shared by every repository instance in the process rather than held per
        /// queue key.
        /// </summary>
        private static readonly object Locker = new object();
        private readonly IConnectionProvider _connectionProvider;

        public DbQueueRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public void SpItgDbQueueEnqueue(string queueKey, string content)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            lock (Locker)
            {
                var storedProcedure = StoredProcedures.StoredProcedures.SpItgDbQueueEnqueue(db, queueKey, content);
                storedProcedure.Statement.ExecuteNonQuery();
            }
        }

        public string SpItgDbQueuePeek(string queueKey)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            lock (Locker)
            {
                var storedProcedure = StoredProcedures.StoredProcedures.SpItgDbQueuePeek(db, queueKey);
                return storedProcedure.ExecuteReturnRetvalObject() as string;
            }
        }

        public string SpItgDbQueueDequeue(string queueKey)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            lock (Locker)
            {
                var storedProcedure = StoredProcedures.StoredProcedures.SpItgDbQueueDequeue(db, queueKey);
                return storedProcedure.ExecuteReturnRetvalObject() as string;
            }
        }

        public void SpItgDbQueueClear(string queueKey)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                lock (Locker)
                {
                    var storedProcedure = StoredProcedures.StoredProcedures.SpItgDbQueueClear(db, queueKey);
                    storedProcedure.Statement.ExecuteNonQuery();
                }
            }
        }


        public int GetQueueCount(string queueKey)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                lock (Locker)
                {
                    // Count yields a long, so the cast to int holds only while the queue has no
                    // more than int.MaxValue rows for the key.
                    return (int)db.Count<TableItgDbQueue>(q => q.QueueKey == queueKey);
                }
            }
        }
    }
}
