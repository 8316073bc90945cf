/*
 * Keeps service responses for five seconds in one hash per project. Each field is built from the
 * current user, the request and response type names, and the request serialized to JSON, so a
 * repeat of the same request by the same user within that window can be answered from the cache.
 * The class also sets a one-minute activity flag per user and department under plain keys outside
 * that hash. Project and user come from the request context; only NoCache comes from the caching
 * context.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.CacheAccess;
using ServiceStack.Text;
using System;

namespace ZALNETIA.Caching
{
    /// <summary>
    /// Caching of service responses - short term caching to avoid calling the same request multiple times.
    /// </summary>
    public class QacServiceCache : IQacServiceCache
    {
        private readonly ICacheClient _cacheClient;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ICachingContext _cachingContext;
        /// <summary>
        /// Fixed lifetime, independent of the global Expiry setting that the repository and
        /// preferences caches use.
        /// </summary>
        private readonly TimeSpan _serviceCacheExpiry = TimeSpan.FromSeconds(5);

        public QacServiceCache(ICacheClient cacheClient, ILorbevelRequestContext requestContext, ICachingContext cachingContext)
        {
            _cacheClient = cacheClient;
            _requestContext = requestContext;
            _cachingContext = cachingContext;
        }

        public void SaveResponse<TRequest, TResponse>(TRequest request, TResponse response) where TRequest : class where TResponse : class
        {
            // Null responses are not stored, so a null read is treated as a miss.
            if (response != null)
            {
                var key = GetKey<TRequest, TResponse>(request);
                _cacheClient.HashSet(key.Item1, key.Item2, response, _serviceCacheExpiry);
            }
        }

        public TResponse GetResponse<TRequest, TResponse>(TRequest request) where TRequest : class where TResponse : class
        {
            // Unlike the repository cache, NoCache here only skips the read and removes nothing.
            if (_cachingContext.NoCache)
            {
                return default(TResponse);
            }

            var key = GetKey<TRequest, TResponse>(request);
            using(var scope = JsConfig.BeginScope()) 
            {
                scope.DeserializeDatetimeAsUnspecifiedKind = true;
                return _cacheClient.HashGet<TResponse>(key.Item1, key.Item2);
            }
        }

        public void Invalidate(int projectId)
        {
            // The repository cache's Invalidate removes this same hash.
            _cacheClient.HashRemove($"proj{projectId}:ServiceResponse");
        }

        public void SaveUserActivity(int userId, int deptId)
        {
            var key = GetUserActivityKey(userId, deptId);
            _cacheClient.Set(key, true, TimeSpan.FromMinutes(1));
        }

        public bool GetUserActivity(int userId, int deptId)
        {
            var key = GetUserActivityKey(userId, deptId);
            var value = _cacheClient.Get<bool?>(key);

            // A missing or expired key reads as null and is returned as false.
            return value == null ? false : value.Value;
        }

        private string GetUserActivityKey(int userId, int deptId)
        {
            return $"UserActivity:dept{deptId}:user{userId}";
        }

        private Tuple<string, string> GetKey<TRequest, TResponse>(TRequest request)
        {
            // Requests of the same type whose JSON matches share one entry; with ProjId 3 and
            // UserId 12 the hash is proj3:ServiceResponse and the field begins with user12:.
            var requestString = JsonSerializer.SerializeToString(request);
            return new Tuple<string, string>($"proj{_requestContext.ProjId}:ServiceResponse", $"user{_requestContext.UserId}:{typeof(TRequest).FullName}:{requestString}:{typeof(TResponse).FullName}");
        }
    }
}
