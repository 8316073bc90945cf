/*
 * Mutable outcome of one bulk item: its status, its error message and its accumulated warnings.
 */
using System.Collections.Generic;

namespace ZALNETIA.Common.Domain.BulkOperations
{
    public class BulkResult
    {
        public BulkStatus Status;

        public string Message;

        public readonly List<string> Warnings;

        public BulkResult()
        {
            Warnings = new List<string>();
        }
    }
}
