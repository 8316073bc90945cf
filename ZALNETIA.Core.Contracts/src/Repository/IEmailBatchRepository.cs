/*
 * Adds age-based EmailBatch cleanup, either by months or by days with a row count that returns an
 * int. It also adds a call that takes a batch id, subject, SQL filter text and recipient count.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IEmailBatchRepository : IDataRepository<EmailBatch, int>, IDataRepository<EmailBatch, EmailBatch, int>
    {
        void DeleteOldEmailBatches(int oldestThanInMonths);

        int RemoveOldEmailBatches(int OlderThanInDays, int RowsToDelete);

        void SpProcessDuplicatedEmailBatches(int batchId, string emailSubject, string sendToFilterSql, int nbrRecipients);
    }
}
