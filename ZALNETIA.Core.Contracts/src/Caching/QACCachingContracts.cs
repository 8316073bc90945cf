using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Caching
{
    /// <summary>
    /// Caching operation context
    /// </summary>
    public interface ICachingContext
    {
        /// <summary>
        /// Project scope for caching. When NoCache is true, the cache is bypassed for the
        /// operation.
        /// </summary>
        int ProjectId { get; set; }

        bool NoCache { get; set; }
    }

    /// <summary>
    /// Cache keyed by entity type and id, or by the SQL text for collections, max values and
    /// counts. Identical SQL therefore shares one cache entry.
    /// </summary>
    public interface IQacRepositoryCache
    {
        /// <summary>
        /// Unconditionally save the entity
        /// </summary>
        void Save<T, TId>(T entity)
            where T : class, IIdentifiableEntity<TId>, new()
            where TId : System.IEquatable<TId>;

        /// <summary>
        /// Return the requested entity or null if it's not in cache
        /// </summary>
        T Get<T, TId>(TId id)
            where T : class, IIdentifiableEntity<TId>, new()
            where TId : System.IEquatable<TId>;

        /// <summary>
        /// Unconditionally save the entity collection
        /// </summary>
        void SaveCollection<T>(string sql, IEnumerable<T> entities) where T: class, new();
     
        /// <summary>
        /// Return the requested entity collection or null if it's not in the cache
        /// </summary>
        IEnumerable<T> GetCollection<T>(string sql) where T: class, new();

        /// <summary>
        /// Unconditionally save the scalar value.
        /// </summary>
        /// <typeparam name="T">The type of the entity.</typeparam>
        /// <param name="sql">The SQL.</param>
        /// <param name="max">The max.</param>
        void SaveMax<T, TKey>(string sql, TKey max) where T: class, new();

        /// <summary>
        /// Return the requested scalar value or <c>null</c> if it's not in the cache
        /// </summary>
        /// <typeparam name="T">The type of the entity.</typeparam>
        /// <param name="sql">The SQL.</param>
        TKey GetMax<T, TKey>(string sql) where T: class, new();

        /// <summary>
        /// Unconditionally save the count entity
        /// </summary>
        void SaveCount<T>(string sql, int count) where T : class, new();
        /// <summary>
        /// Return the requested count entity or null if it's not in the cache
        /// </summary>
        int? GetCount<T>(string sql) where T: class, new();

        /// <summary>
        /// Invalidates the entity with specified ID and type.
        /// </summary>
        /// <typeparam name="T">The type of the entity.</typeparam>
        /// <typeparam name="TId">The type of the identifiable.</typeparam>
        /// <param name="id">The identifier.</param>
        void Invalidate<T, TId>(TId id) 
            where T : class, IIdentifiableEntity<TId>, new() 
            where TId : System.IEquatable<TId>;

        /// <summary>
        /// Invalidates the specified entity name.
        /// </summary>
        /// <param name="entityName">Name of the entity.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="entityId">The entity identifier.</param>
        void Invalidate(string entityName, int projectId, string entityId = null);
    }

    /// <summary>
    /// Service caching interface. Dependends entirely on <see cref="ICachingContext"/>
    /// </summary>
    public interface IQacServiceCache
    {
        /// <summary>
        /// Save successful response on request in cache.
        /// </summary>
        void SaveResponse<TRequest, TResponse>(TRequest request, TResponse response)
            where TRequest : class
            where TResponse : class;
        /// <summary>
        /// Return cached response for request if available
        /// </summary>
        TResponse GetResponse<TRequest, TResponse>(TRequest request)
            where TRequest : class
            where TResponse : class;

        /// <summary>
        /// Invalidates the cache for specified project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        void Invalidate(int projectId);

        /// <summary>
        /// Saves the user activity.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="deptId">The department identifier.</param>
        void SaveUserActivity(int userId, int deptId);

        /// <summary>
        /// Returns true if the user did some activity in last 15 minutes.
        /// Otherwise returns false.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="deptId">The department identifier.</param>
        bool GetUserActivity(int userId, int deptId);
    }
}
