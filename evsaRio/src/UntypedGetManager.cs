/*
 * Calls entity managers for an entity type known only at runtime. Each method builds the closed
 * generic manager interface from the entity type and TId, and resolves an instance from the scope
 * support provider. It then finds a method by name through reflection, invokes it and casts the
 * result back to the untyped entity interfaces. Deleted-item calls use a separate contract and
 * return null or false when no such manager or method exists.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;

namespace evsaRio
{
    public class UntypedGetManager<TId>: IUntypedGetManager<TId> where TId: IEquatable<TId>
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;

        public UntypedGetManager(IScopeSupportProvider scopeSupportProvider)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }

        public IIdentifiableEntity<TId> Get(Type entityType, TId entityId)
        {
            var managerType = GetManagerType(entityType);
            var manager = GetManager(managerType);
            // The result is null when the returned object is not an IIdentifiableEntity<TId>.
            var result = managerType.GetMethod("Get").Invoke(manager, new object[] {entityId});
            return result as IIdentifiableEntity<TId>;
        }

        public IIdentifiableEntity<TId> GetDeletedById(Type entityType, TId entityId)
        {
            var managerType = GetDeletedManagerType(entityType);
            var manager = GetManager(managerType);
            // A missing deleted-items manager counts as "not found" instead of an error.
            if (manager == null)
                return null;

            var method = managerType.GetMethod("GetDeletedById");
            if (method == null)
                return null;

            var result = method.Invoke(manager, new object[] {entityId});
            return result as IIdentifiableEntity<TId>;
        }

        public IIdentifiableEntity<TId> Update(Type entityType, IIdentifiableEntity<TId> entity)
        {
            var managerType = GetManagerType(entityType);
            var manager = GetManager(managerType);
            // The Update overload is chosen by the exact entity type as its single parameter.
            // Without such an overload, nothing is updated and null is returned.
            var method = managerType.GetMethod("Update", new []{entityType});
            
            if (method == null)
                return null;

            var result = method.Invoke(manager, new object[] { entity });
            return result as IIdentifiableEntity<TId>;
        }

        public bool IsExist(Type entityType, TId entityId)
        {
            var managerType = GetManagerType(entityType);
            var manager = GetManager(managerType);
            var result = managerType.GetMethod("IsExist").Invoke(manager, new object[] {entityId});
            // The unboxing cast requires IsExist to return a bool.
            return (bool) result;
        }

        public bool IsDeleted(Type entityType, TId entityId)
        {
            var managerType = GetDeletedManagerType(entityType);
            var manager = GetManager(managerType);
            // Types without a deleted-items manager are reported as not deleted.
            if (manager == null)
                return false;

            var method = managerType.GetMethod("IsDeleted");
            if (method == null)
                return false;

            var result = method.Invoke(manager, new object[] {entityId});
            return (bool) result;
        }

        public IEnumerable<IIdentifiableEntity<TId>> GetCollectionWithCustomWhere(Type entityType, string customWhere)
        {
            var managerType = GetManagerType(entityType);
            var manager = GetManager(managerType);
            var result = managerType.GetMethod("GetCollectionWithCustomWhere")
                .Invoke(manager, new object[] { customWhere });
            // Covariance lets a collection of a concrete entity class pass this cast; any other
            // result becomes null.
            return result as IEnumerable<IIdentifiableEntity<TId>>;
        }

        private object GetManager(Type managerType)
        {
            return _scopeSupportProvider.TryGetInstance(managerType);
        }

        private Type GetManagerType(Type entityType)
        {
            // For example, an entity type Foo with TId int gives IManagerContract<Foo, int>.
            return typeof(IManagerContract<,>).MakeGenericType(new[] {entityType, typeof(TId)});
        }
        private Type GetDeletedManagerType(Type entityType)
        {
            return typeof(IDeletedItemsContract<,>).MakeGenericType(new[] { entityType, typeof(TId) });
        }
    }
}
