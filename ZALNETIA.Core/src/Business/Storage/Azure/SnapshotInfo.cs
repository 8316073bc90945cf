using System;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Table;

namespace ZALNETIA.Core.Business.Storage.Azure
{
    /// <summary>
    /// Table row for one snapshot or soft-deleted blob. Rows are partitioned by container so
    /// per-container queries hit one partition.
    /// </summary>
    class SnapshotInfo : TableEntity
    {
        public SnapshotInfo(CloudBlob blob)
        {
            // The PartitionKey is the name of the container holding the blob.
            this.PartitionKey = blob.Container.Name;

            // Use a GUID for row key to prevent lexical conflicts
            this.RowKey = Guid.NewGuid().ToString();
            Name = blob.Name;
            IsSnapshot = blob.IsSnapshot;
            // A base blob has no snapshot time; MarkDeleted then replaces this local-time value
            // with the delete stamp.
            if (blob.SnapshotTime != null)
                Offset = blob.SnapshotTime.Value;
            else
                Offset = DateTimeOffset.Now;
        }

        /// <summary>
        /// Parameterless constructor is needed by the table client to materialise query results.
        /// </summary>
        public SnapshotInfo()
        {
        }

        public string Container
        {
            get
            {
                return this.PartitionKey;
            }
        }

        public bool IsSnapshot { get; set; }
        public string Name { get; set; }
        public DateTimeOffset Offset { get; set; }
    }
}
