/*
 * Records per-item outcomes of a bulk operation, keyed by a typed id behind an object-based
 * interface. Init must run first to register the ids, because SetResult and IsFailed ignore any id
 * it did not register. A result exists only once an item reports a status, and the succeeded and
 * failed queries split those results by status.
 */
using ZALNETIA.Common.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Common.Domain.BulkOperations
{
    public class BulkContext<TId> : IBulkContext where TId : IEquatable<TId>
    {
        private readonly List<TId> _itemIds;

        private readonly Dictionary<TId, BulkResult> _results;

        public BulkContext()
        {
            _itemIds = new List<TId>();
            _results = new Dictionary<TId, BulkResult>();
        }

        /// <summary>
        /// Replaces any earlier id list but keeps existing results. Each element must be a TId, or
        /// the cast throws while AddRange enumerates it.
        /// </summary>
        public void Init(List<object> itemIds)
        {
            _itemIds.Clear();
            _itemIds.AddRange(itemIds.Cast<TId>());
        }

        public void SetResult(object id, BulkStatus status, string message)
        {
            var typedId = (TId)id;
            if (!_itemIds.Contains(typedId))
                return;

            BulkResult result;
            if (!_results.ContainsKey(typedId))
            {
                result = new BulkResult { Status = status };
                _results.Add(typedId, result);
            }
            else
            {
                result = _results[typedId];
                result.Status = status;
            }

            // Warnings accumulate across calls. Error keeps only its message and drops the
            // warnings, and any other status clears the message. For example, Warning "a" then
            // Success leaves one warning and a null message.
            switch (status)
            {
                case BulkStatus.Warning:
                    result.Warnings.Add(message);
                    break;
                case BulkStatus.Error:
                    result.Message = message;
                    result.Warnings.Clear();
                    break;
                default:
                    result.Message = null;
                    break;
            }
        }

        public bool IsFailed(object id)
        {
            var typedId = (TId)id;
            if (!_itemIds.Contains(typedId))
                return false;

            // An item with no reported status counts as not failed.
            if (!_results.ContainsKey(typedId))
                return false;

            return _results[typedId].Status == BulkStatus.Error;
        }

        /// <summary>
        /// Warning counts as success here, so those items never appear in failed results.
        /// </summary>
        public Dictionary<object, BulkResult> GetSucceededResults()
        {
            return _results.Where(r => r.Value.Status == BulkStatus.Success || r.Value.Status == BulkStatus.Warning)
                .ToDictionary(p => (object)p.Key, p => p.Value);
        }

        public Dictionary<object, BulkResult> GetFailedResults()
        {
            return _results.Where(r => r.Value.Status == BulkStatus.Error)
                .ToDictionary(p => (object)p.Key, p => p.Value);
        }

        public List<object> ItemIds()
        {
            var newIds = new List<object>();
            // Returns a new list, so callers cannot change the registered ids.
            newIds.AddRange(_itemIds.Cast<object>());

            return newIds;
        }
    }
}
