/*
 * Declares the two load paths shared by entity services: a list by criteria and a single record.
 * Each takes a request and a manager for an entity keyed by int, and returns SOAP objects.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Shared load operations of the entity services; implemented by ServiceHelper.
    /// </summary>
    public interface IServiceHelper
    {
        List<TSoapObject> LoadByCriteriaOperation<TSoapObject, TEntity>(ILoadByCriteriaRequest req, IManagerContract<TEntity, int> manager)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new();

        TSoapObject LoadOperation<TSoapObject, TEntity>(ILoadRequest req, IManagerContract<TEntity, int> manager)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new();
    }
}
