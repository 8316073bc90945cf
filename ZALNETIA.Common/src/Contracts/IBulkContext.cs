/*
 * Tracks per-item outcomes of a bulk run. Init receives the item ids, SetResult stores each id's
 * BulkStatus with an optional message, and the results are read back as two id-keyed maps,
 * succeeded and failed.
 */
using ZALNETIA.Common.Domain.BulkOperations;
using System.Collections.Generic;

namespace ZALNETIA.Common.Contracts
{
    public interface IBulkContext
    {
        void Init(List<object> itemIds);
        List<object> ItemIds();
        void SetResult(object id, BulkStatus status, string message = null);
        bool IsFailed(object id);
        Dictionary<object, BulkResult> GetSucceededResults();
        Dictionary<object, BulkResult> GetFailedResults();
    }
}
