/*
 * Works out which storage a file should use. The constructor reads the configured active storage
 * name once, under the application code's ActiveStorage key. The matching storage id is looked up
 * lazily on the first GetActiveStorageId call and then kept for the instance's lifetime. A
 * department's own storage mapping takes precedence over that active storage, and an attachment's
 * storage is read by the id stored on it.
 */
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class StorageManager : IStorageManager
    {
        /// <summary>
        /// These three fields form a per-instance cache: the name is fixed at construction and the
        /// id is filled in once by InitActiveStorage.
        /// </summary>
        private bool initialized;
        private int? activeStorageId;
        private string activeStorageName;

        private readonly IStorageRepository _storageRepository;
        private readonly IDeptStorageRepository _deptStorageRepository;

        public StorageManager(
            IStorageRepository storageRepository,
            IDeptStorageRepository deptStorageRepository,
            IGlobalSettingsProvider settings,
            IConfigProvider configProvider)
        {
            _storageRepository = storageRepository;
            _deptStorageRepository = deptStorageRepository;

            initialized = false;

            InitActiveStorageName(settings, configProvider);
        }

        public int? GetActiveStorageId()
        {
            if (!initialized)
                InitActiveStorage();
            return activeStorageId;
        }

        /// <summary>
        /// Example: a department mapped to storage 5 gets 5; a department with no mapping falls
        /// back to the active storage id, which may be null.
        /// </summary>
        public int? GetTargetStorageId(int deptId)
        {
            var deptStorage = _deptStorageRepository.GetStorageByDeptId(deptId);
            return deptStorage == null
                ? GetActiveStorageId()
                : deptStorage.StorageId;
        }

        public Storage GetStorage(FileAttachment attachment)
        {
            if (!attachment.StorageId.HasValue)
                return null;
            var storage = _storageRepository.Get(attachment.StorageId.Value);
            return storage;
        }

        private void InitActiveStorageName(IGlobalSettingsProvider settings, IConfigProvider configProvider)
        {
            activeStorageName = null;
            // Without an application code no config lookup is made and the name stays null, which
            // later leaves the active storage id null as well.
            if (string.IsNullOrWhiteSpace(settings.AppCode))
                return;
            configProvider.TryGetValue(settings.AppCode, "ActiveStorage", out activeStorageName);
        }

        private void InitActiveStorage()
        {
            // The flag is raised before the query, so the storage repository is asked at most once
            // per instance, even when no storage matches or no name is configured.
            initialized = true;
            activeStorageId = null;
            if (activeStorageName == null)
                return;

            Expression<System.Func<Storage, bool>> expression = s => s.Name == activeStorageName;
            var storage = _storageRepository
                .GetCollection(expression)
                .FirstOrDefault();

            if (storage != null)
                activeStorageId = storage.Id;
        }
    }
}
