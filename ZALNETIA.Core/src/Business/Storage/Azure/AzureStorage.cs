/*
 * Stores files as block blobs in Azure containers and, when a table connection is configured,
 * keeps their history. In that mode an update first snapshots the blob, and a delete only sets a
 * flag in the blob's metadata. Each snapshot or flag gets a row in a table, partitioned by
 * container name. Every public operation turns the file info into a block blob reference, which
 * also creates the container if needed. It then asks IsBlobAvailable, which treats a flagged blob
 * as absent. RemoveSnapshots purges old history rows and their blobs, and CalculateStats fills
 * counters that the Get methods return afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ZALNETIA.Core.Contracts.Business.Storage;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Table;

namespace ZALNETIA.Core.Business.Storage.Azure
{
    public class AzureStorage : IFileStorage, ILinkFileStorage, IFileStorageEx
    {
        /// <summary>
        /// True only when Init received a non-empty table connection; it decides whether Delete
        /// soft-deletes and Update snapshots, and tableClient stays null while it is false.
        /// </summary>
        private bool createSnapshots = false;
        private CloudBlobClient blobClient = null;
        private CloudTableClient tableClient = null;
        /// <summary>
        /// Filled by GetSnapshotTable on first use and reused afterwards.
        /// </summary>
        private CloudTable snapshotTable = null;

        /// <summary>
        /// Leaves both clients null, so Init must run before any storage call.
        /// </summary>
        internal AzureStorage() { }

        internal AzureStorage(string blobConnectionString, string tableConnectionString)
        {
            AzureStorageSettings settings = new AzureStorageSettings
            {
                BlobConnection = blobConnectionString,
                TableConnection = tableConnectionString
            };

            Init(settings);
        }

        /// <summary>
        /// Passes an empty table connection, so history is turned off.
        /// </summary>
        internal AzureStorage(string connectionString) : this(connectionString, string.Empty) { }

        internal AzureStorage(AzureStorageSettings settings)
        {
            Init(settings);
        }

        internal static string StorageType
        {
            get
            {
                return "Azure";
            }
        }

        /// <summary>
        /// Name of the table that holds one row per snapshot or soft delete.
        /// </summary>
        const string Snapshots = "snapshots";
        /// <summary>
        /// Metadata key that marks a soft-deleted blob; its value is the deletion time as text.
        /// </summary>
        const string DeletedFlag = "deleted";

        const int SharedAccessDefaultLifeTimeSpan = 5; //In minutes
        /// <summary>
        /// The link start time is set this far back, so a link already works where a server clock
        /// runs behind.
        /// </summary>
        const int SharedAccessDefaultBackTimeSpan = -15; //In minutes

        internal void Init(AzureStorageSettings settings)
        {
            CloudStorageAccount account = CloudStorageAccount.Parse(settings.BlobConnection);
            blobClient = account.CreateCloudBlobClient();

            // Any non-empty table connection turns history on; for example, the single-string
            // constructor passes string.Empty, so Length is 0 and Delete removes blobs outright.
            createSnapshots = settings.TableConnection.Length > 0;
            if (createSnapshots)
            {
                account = CloudStorageAccount.Parse(settings.TableConnection);
                tableClient = account.CreateCloudTableClient();
            }
        }

        private CloudBlobContainer GetContainer(IAzureBlobInfo info)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(info.Container);
            // This runs on every blob lookup, so writing into a new department container needs no
            // setup step.
            container.CreateIfNotExists();
            return container;
        }

        private CloudBlockBlob GetBlockBlobReference(IFileStorageInfo info)
        {
            // Only infos that carry a container and blob name can be resolved; any other info type
            // is rejected here, before any storage call.
            if (!(info is IAzureBlobInfo azureInfo))
                throw EAzureStorageException.InvalidStorageInfo();

            var container = GetContainer(azureInfo);
            return container.GetBlockBlobReference(azureInfo.BlobName);
        }

        private CloudTable GetSnapshotTable()
        {
            if (snapshotTable == null)
            {
                snapshotTable = tableClient.GetTableReference(Snapshots);
                snapshotTable.CreateIfNotExists();
            }

            return snapshotTable;
        }

        /// <summary>
        /// Soft-deletes: the blob stays in place with the deleted flag in its metadata, and a row
        /// with IsSnapshot false records the deletion time.
        /// </summary>
        private void MarkDeleted(CloudBlob blob)
        {
            SnapshotInfo info = new SnapshotInfo(blob);
            DateTimeOffset offset = DateTimeOffset.UtcNow;
            // The time is turned into text once and parsed back, so the row Offset exactly equals
            // what GetSnapshotBlob and MoveDeletedToSnapshot later parse from the metadata; the
            // format keeps only milliseconds, so the extra ticks of UtcNow would otherwise break
            // that equality.
            string s = offset.ToString("MM/dd/yyyy hh:mm:ss.fff zzz", CultureInfo.InvariantCulture);
            info.Offset = DateTimeOffset.Parse(s, CultureInfo.InvariantCulture);

            if (blob.Metadata.ContainsKey(DeletedFlag))
                throw new EAzureStorageException("Blob has already been deleted.");
            // Metadata is written before the row is inserted, so if the insert fails the blob is
            // still flagged but has no row.
            blob.Metadata.Add(DeletedFlag, s);
            blob.SetMetadata();

            TableOperation operation = TableOperation.Insert(info);
            GetSnapshotTable().Execute(operation);
        }

        private void MakeSnapshot(CloudBlob blob, bool isDelete = false)
        {
            // Snapshot returns the new read-only snapshot, and its SnapshotTime becomes the row
            // Offset through the SnapshotInfo constructor.
            TableOperation operation = TableOperation.Insert(new SnapshotInfo(blob.Snapshot()));
            GetSnapshotTable().Execute(operation);
        }

        /// <summary>
        /// Finds the blob that a row refers to. For a snapshot row, it is the snapshot with the
        /// same time. For a soft-delete row, it is the base blob whose deleted flag parses to the
        /// row Offset. Returns null when the container or any match is missing.
        /// </summary>
        private CloudBlockBlob GetSnapshotBlob(SnapshotInfo info)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(info.Container);
            if (!container.Exists())
                return null;

            string name = info.Name;
            // Listing by name is a prefix match that can also return other blobs starting with the
            // same text, so each item is filtered by kind and time below.
            var results = container.ListBlobs(name, true, BlobListingDetails.Snapshots);
            foreach (var item in results)
            {
                if (item.GetType() != typeof(CloudBlockBlob)) continue;

                CloudBlockBlob blob = (CloudBlockBlob)item;
                if (blob.IsSnapshot != info.IsSnapshot) continue;

                // Loads the metadata that the deleted-flag check reads.
                blob.FetchAttributes();
                string timeValue;
                if (blob.IsSnapshot)
                {
                    if (info.Offset.CompareTo(blob.SnapshotTime.Value) != 0) continue;
                    return blob;
                }
                else
                {
                    if (!blob.Metadata.TryGetValue(DeletedFlag, out timeValue)) continue;
                    DateTimeOffset offset = DateTimeOffset.Parse(timeValue, CultureInfo.InvariantCulture);
                    if (info.Offset.Equals(offset))
                        return blob;
                }
            }
            return null;
        }

        private void DeleteSnaphot(SnapshotInfo info)
        {
            CloudBlockBlob blob = GetSnapshotBlob(info);

            if (blob != null)
                blob.Delete();
            // The row is removed even when no blob matched, so rows whose blob is already gone are
            // cleared too.
            TableOperation operation = TableOperation.Delete(info);
            GetSnapshotTable().Execute(operation);
        }

        private bool IsBlobDeleted(CloudBlob blob)
        {
            string timeValue;
            if (blob.Metadata.TryGetValue(DeletedFlag, out timeValue))
                return true;
            return false;
        }

        private bool IsBlobAvailable(CloudBlob blob)
        {
            // A flagged blob reports as absent, so Exists, GetSize, Get, Update, Delete and
            // CreateLink all treat soft-deleted files as missing.
            if (!blob.Exists())
                return false;
            return !blob.Metadata.ContainsKey(DeletedFlag);
        }

        /// <summary>
        /// Turns a soft-deleted blob back into plain history. The flag is removed, the current
        /// content becomes a snapshot with its own row, and the soft-delete row that matches the
        /// container, name and flag time is deleted.
        /// </summary>
        private void MoveDeletedToSnapshot(CloudBlob blob)
        {
            string timeValue;
            if (!blob.Metadata.TryGetValue(DeletedFlag, out timeValue)) return;
            DateTimeOffset offset = DateTimeOffset.Parse(timeValue, CultureInfo.InvariantCulture);

            // The flag is cleared before the snapshot is taken, because a snapshot copies the base
            // blob's metadata and would otherwise carry the flag.
            blob.Metadata.Remove(DeletedFlag);
            blob.SetMetadata();
            MakeSnapshot(blob, false);

            CloudTable snapshots = GetSnapshotTable();
            TableQuery<SnapshotInfo> query = new TableQuery<SnapshotInfo>()
                .Where(
                    TableQuery.CombineFilters(
                        TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, blob.Container.Name), TableOperators.And,
                        TableQuery.CombineFilters(
                                    TableQuery.GenerateFilterConditionForBool("IsSnapshot", QueryComparisons.Equal, false), TableOperators.And,
                                    TableQuery.CombineFilters(
                                                TableQuery.GenerateFilterCondition("Name", QueryComparisons.Equal, blob.Name), TableOperators.And,
                                                TableQuery.GenerateFilterConditionForDate("Offset", QueryComparisons.Equal, offset)))));

            foreach (SnapshotInfo info in snapshots.ExecuteQuery(query))
            {
                TableOperation operation = TableOperation.Delete(info);
                snapshots.Execute(operation);
            }
        }

        public IFileStorageInfo CreateFileInfo(int deptId, int projId, string entityCode, int entityId, string fileName,
            string fileNameZipped = "")
        {
            return new AzureAttachmentBlobInfo(deptId, projId, entityCode, entityId, fileName);
        }

        public bool Exists(IFileStorageInfo info)
        {
            var blob = GetBlockBlobReference(info);
            return IsBlobAvailable(blob);
        }

        public long GetSize(IFileStorageInfo info)
        {
            var blob = GetBlockBlobReference(info);
            if (!IsBlobAvailable(blob))
                throw EAzureStorageException.BlobNotExist();

            return blob.Properties.Length;
        }

        public IFileStorageInfo Add(IFileStorageInfo info, Stream stream)
        {
            var blob = GetBlockBlobReference(info);

            // A live blob with this name makes Add throw; a flagged one has its old content kept
            // as a snapshot first, so the name can be reused.
            if (IsBlobAvailable(blob))
                throw EAzureStorageException.BlobAlreadyExist();

            if (IsBlobDeleted(blob))
                MoveDeletedToSnapshot(blob);

            blob.UploadFromStream(stream);
            return info;
        }

        public Stream Get(IFileStorageInfo info)
        {

            var blob = GetBlockBlobReference(info);
            if (!IsBlobAvailable(blob))
                throw EAzureStorageException.BlobNotExist();

            // The whole blob is buffered in memory and rewound, so the caller reads from the start
            // and owns disposing the stream.
            Stream stream = new MemoryStream();
            blob.DownloadToStream(stream);
            stream.Seek(0, SeekOrigin.Begin);

            return stream;
        }

        public void Delete(IFileStorageInfo info)
        {
            var blob = GetBlockBlobReference(info);
            if (!IsBlobAvailable(blob))
                throw EAzureStorageException.BlobNotExist();

            // With history on, the content stays as a flagged blob; without it, the blob and all
            // its snapshots are removed.
            if (createSnapshots)
            {
                MarkDeleted(blob);
            }
            else
            {
                blob.Delete(DeleteSnapshotsOption.IncludeSnapshots);
            }
        }

        public IFileStorageInfo Update(IFileStorageInfo info, Stream stream)
        {
            var blob = GetBlockBlobReference(info);
            if (!IsBlobAvailable(blob))
                throw EAzureStorageException.BlobNotExist();

            // With no lease time the lease does not expire on its own, so the finally block is
            // what frees the blob; holding it keeps other writers out between the snapshot and the
            // upload.
            string leaseId = blob.AcquireLease(null, null);

            try
            {
                if (createSnapshots)
                    MakeSnapshot(blob);

                blob.UploadFromStream(stream, AccessCondition.GenerateLeaseCondition(leaseId));
            }
            finally
            {
                blob.ReleaseLease(AccessCondition.GenerateLeaseCondition(leaseId));
            }

            return info;
        }

        public string CreateLink(IFileStorageInfo info)
        {
            return CreateLink(info, new TimeSpan(0, SharedAccessDefaultLifeTimeSpan, 0));
        }

        /// <summary>
        /// For example, the default five-minute link created at 12:00 UTC is valid from 11:45 to
        /// 12:05, read-only.
        /// </summary>
        public string CreateLink(IFileStorageInfo info, TimeSpan lifeTime)
        {
            var blob = GetBlockBlobReference(info);
            if (!IsBlobAvailable(blob))
                throw EAzureStorageException.BlobNotExist();

            SharedAccessBlobPolicy policy = new SharedAccessBlobPolicy
            {
                SharedAccessStartTime = DateTime.UtcNow.AddMinutes(SharedAccessDefaultBackTimeSpan),
                SharedAccessExpiryTime = DateTime.UtcNow.Add(lifeTime),
                Permissions = SharedAccessBlobPermissions.Read
            };

            string sas = blob.GetSharedAccessSignature(policy);
            // The signature text starts with "?", so appending it to the blob URI gives a complete
            // link.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", blob.Uri, sas);
        }

        /// <summary>
        /// Adds to the shared counters without resetting them, so the public overload zeroes them
        /// first; soft-deleted base blobs count as snapshots, not as live files.
        /// </summary>
        private void CalculateStats(CloudBlobContainer container)
        {
            var items = container.ListBlobs("", true, BlobListingDetails.Snapshots | BlobListingDetails.Metadata);
            foreach (var item in items)
            {
                if (item.GetType() != typeof(CloudBlockBlob)) continue;

                CloudBlockBlob blob = (CloudBlockBlob)item;
                if (blob.IsSnapshot || IsBlobDeleted(blob))
                {
                    snapshotCount++;
                    snapshotSize += blob.Properties.Length;
                }
                else
                {
                    blobCount++;
                    blobSize += blob.Properties.Length;
                }
            }
        }

        public void RemoveSnapshots(DateTime from)
        {
            // The from date must be at least one month in the past, and this is checked even when
            // history is off. For example, called on 15 March, a from date of 20 February throws,
            // while 10 February deletes, in every container, the rows whose table Timestamp is
            // earlier, together with their blobs.
            DateTime dt = DateTime.Now;
            dt = dt.AddMonths(-1);
            if (dt.CompareTo(from) < 0)
                throw new EAzureStorageException("Too small snapshot period selected.");

            if (!createSnapshots)
                return;

            var containers = this.blobClient.ListContainers();
            foreach (var container in containers)
            {
                TableQuery<SnapshotInfo> query = new TableQuery<SnapshotInfo>()
                    .Where(
                        TableQuery.CombineFilters(
                        TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, container.Name),
                        TableOperators.And,
                        TableQuery.GenerateFilterConditionForDate("Timestamp", QueryComparisons.LessThan, from)));
                foreach (SnapshotInfo info in GetSnapshotTable().ExecuteQuery(query))
                    DeleteSnaphot(info);
            }
        }

        /// <summary>
        /// Totals from the most recent CalculateStats call, returned by the four getters; they are
        /// zero before the first call.
        /// </summary>
        private long blobCount = 0;
        private long blobSize = 0;
        private long snapshotCount = 0;
        private long snapshotSize = 0;

        public void CalculateStats(int deptId, int? storageId = null)
        {
            blobCount = 0;
            blobSize = 0;
            snapshotCount = 0;
            snapshotSize = 0;

            // A deptId of -1 scans every container; any other value scans only the container named
            // by its decimal text, so 42 scans container "42".
            if (deptId == -1)
            {
                var containers = this.blobClient.ListContainers();
                foreach (var container in containers)
                    CalculateStats(container);
            }
            else
            {
                var container = blobClient.GetContainerReference(deptId.ToString());
                CalculateStats(container);
            }
        }

        public long GetFileCount()
        {
            return blobCount;
        }

        public long GetFileSize()
        {
            return blobSize;
        }

        public long GetSnapshotCount()
        {
            return snapshotCount;
        }

        public long GetSnapshotSize()
        {
            return snapshotSize;
        }
    }

    /// <summary>
    /// Connection strings passed to Init; an empty TableConnection turns snapshots off.
    /// </summary>
    class AzureStorageSettings
    {
        public string BlobConnection
        {
            get; set;
        }

        public string TableConnection
        {
            get; set;
        }
    }
}
