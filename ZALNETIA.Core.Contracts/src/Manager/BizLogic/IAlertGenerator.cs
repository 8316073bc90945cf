/*
 * Declares the entry points that raise alerts: on a single add, update or delete, on bulk
 * operations, and as a direct email to one person. Every method is generic over a class entity
 * with an int identifier, and all but GenerateEmail also require IHasTitle.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface IAlertGenerator 
    {
        void GenerateEmail<TEntity>(TEntity entity, Person person)
            where TEntity : class, IEntity, IIdentifiableEntity<int>;

        void GenerateAlertOnAdd<TEntity>(TEntity entity) 
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        /// <summary>
        /// Takes the prior and the new state of the same entity together.
        /// </summary>
        void GenerateAlertOnUpdate<TEntity>(TEntity oldEntity, TEntity newEntity) 
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        void GenerateAlertOnDelete<TEntity>(TEntity entity) 
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        /// <summary>
        /// Bulk overload taking old and new lists; the one below takes a single list.
        /// </summary>
        void GenerateAlertOnBulkOperation<TEntity>(IEnumerable<TEntity> oldEntities,
            IEnumerable<TEntity> newEntities) where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        void GenerateAlertOnBulkOperation<TEntity>(IEnumerable<TEntity> entities) 
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;
    }
}
