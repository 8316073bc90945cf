/*
 * Extends the mapped email batch repository with three maintenance calls, each running a stored
 * procedure on its own write connection that is disposed when the call ends. Two of them purge old
 * batches: one by age in months and returning nothing, the other by age in days with a row limit
 * and reporting how many rows went. The third processes duplicated batches for a given batch id,
 * subject, recipient filter and recipient count.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EmailBatchRepository : DataRepositoryBaseWithMapping<EmailBatch, ViewEmailBatch, TableEmailBatch, int>, IEmailBatchRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public EmailBatchRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public void DeleteOldEmailBatches(int oldestThanInMonths)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var qtr = StoredProcedures.StoredProcedures.SpDeleteEmailBatchesOld(db, oldestThanInMonths);
                // Run on the raw command, so any result the procedure reports is discarded.
                qtr.DbCommand.ExecuteNonQuery();
            }
        }

        public int RemoveOldEmailBatches(int OlderThanInDays, int RowsToDelete)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var qtr = StoredProcedures.StoredProcedures.SpRemoveOldEmailBatches(db, OlderThanInDays, RowsToDelete, 0);
                // The RowsAffected value becomes the result, with a null value read as 0.
                return Convert.ToInt32(qtr.ExecuteReturnObject("RowsAffected") ?? 0);
            }
        }

        public void SpProcessDuplicatedEmailBatches(int batchId, string emailSubject, string sendToFilterSql, int nbrRecipients)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var qtr = StoredProcedures.StoredProcedures.SpProcessDuplicatedEmailBatches(db, batchId, emailSubject, sendToFilterSql, nbrRecipients);
                qtr.DbCommand.ExecuteNonQuery();
            }
        }
    }
}
