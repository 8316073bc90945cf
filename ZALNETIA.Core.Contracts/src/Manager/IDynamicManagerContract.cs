/*
 * Mirrors the typed manager contract without generic parameters: entities, ids and results are
 * object and filters are untyped LambdaExpression. One caller can therefore work with managers
 * chosen at runtime, such as those the dynamic manager factory creates from an entity code.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IDynamicManagerContract : IManagerContract
    {

        int Count(LambdaExpression whereExpression = null);

        List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(LambdaExpression whereExpression = null);

        string GetSqlWhere(LambdaExpression expression);

        /// <summary>
        /// TKey stays generic, so the caller must name the type the untyped max expression yields.
        /// </summary>
        TKey Max<TKey>(LambdaExpression maxExpression, LambdaExpression filterExpression);

        object Add(object entity);

        void Add(IEnumerable<object> entities);

        void Remove(object entityId);

        void Remove(IEnumerable<object> entityIds);

        bool IsExist(object entityId, LambdaExpression filter = null);

        void CheckIsExist(object entityId, LambdaExpression filter = null);

        object Update(object entity);

        void Update(IEnumerable<object> entities);

        object Get(object entityId);

        IEnumerable<object> GetCollection(LambdaExpression whereExpression);
        IEnumerable<object> GetCollection(LambdaExpression whereExpression, IPagingParams queryParams);
        IEnumerable<object> GetCollection(LambdaExpression whereExpression,
            IEnumerable<ISortingParams<object>> sorting);

        /// <summary>
        /// Sorting here is a plain object sequence, unlike the overload that takes ISortingParams
        /// of object.
        /// </summary>
        IEnumerable<object> GetCollection(LambdaExpression whereExpression,
            IPagingParams queryParams,
            IEnumerable<object> sorting);

        IEnumerable<object> GetCollectionWithCustomWhere(string customWhere);
        
        LambdaExpression GetBizLogicFilter();

    }
}
