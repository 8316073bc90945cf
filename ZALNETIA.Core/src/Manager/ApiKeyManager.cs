/*
 * Looks up API keys by Guid through a cache in front of the base ApiKey manager, and reads a
 * user's key string from the repository. A lookup that finds nothing stores a shared sentinel in
 * the cache, so repeated misses return null without querying again. Disposing the manager disposes
 * the cache client.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.cached;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager
{
    public class ApiKeyManager : ManagerDecoratorBase<ApiKey, Guid>, IApiKeyManager, IDisposable
    {
        private readonly IApiKeyRepository _apiKeyRepository;
        private readonly IManagerContract<ApiKey, Guid> _baseManager;
        private readonly ICacheClient _cache;

        /// <summary>
        /// The sentinel cached for unknown keys; GetByGuid recognises it only by reference
        /// identity.
        /// </summary>
        private static ApiKey _unauthorized = new ApiKey { DeptId = 0, UserId = 0 };

        public ApiKeyManager(IManagerContract<ApiKey, Guid> baseManager
            , IApiKeyRepository apiKeyRepository
            , ICacheClient cache
            ) : base(baseManager)
        {
            _apiKeyRepository = apiKeyRepository;
            _baseManager = baseManager;
            _cache = cache.CheckNullDependency();
        }

        protected override Expression<Func<ApiKey, bool>> Filter
        {
            get
            {
                return null;
            }
        }

        public string GetApiKey(int userId, int deptId)
        {
            return _apiKeyRepository.SpGetApiKey(userId, deptId);
        }

        public ApiKey GetByGuid(Guid keyId)
        {
            // Guid.Empty returns null without touching the cache.
            if (keyId == Guid.Empty)
            {
                return null;
            }

            var item = _cache.GetByGuid(keyId);

            if (item != null)
            {
                if (ReferenceEquals(item, _unauthorized)) return null;
                return item;
            }

            // On a cache miss, caches the first matching key, or the sentinel when there is none.
            item = _baseManager.GetCollection(x => x.Id == keyId).FirstOrDefault();
            if (item != null)
                _cache.SetByGuid(keyId, item);
            else
                _cache.SetByGuid(keyId, _unauthorized);

            return item;
        }

        public void Dispose()
        {
            _cache?.Dispose();
        }
    }
}
