/*
 * Manages mapping items. It gives each new item a fresh Guid, and on Get and the lookup-loading
 * collection reads it attaches the item's field lookup items, fetched through the lookup manager.
 * GetCollectionBasic returns items without that extra loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager
{
    public class MappingItemManager : ManagerDecoratorBase<MappingItem, Guid>, IMappingItemManager
    {
        private readonly IFieldLookupItemManager _fieldLookupItemManager;
        private readonly IMappingItemRepository _mappingItemRepository;

        public MappingItemManager(IManagerContract<MappingItem, Guid> baseManager, 
            IFieldLookupItemManager fieldLookupItemManager, IMappingItemRepository mappingItemRepository) : base(baseManager)
        {
            _fieldLookupItemManager = fieldLookupItemManager;
            _mappingItemRepository = mappingItemRepository;
        }

        #region Implemented methods

        protected override Expression<Func<MappingItem, bool>> Filter { get; }

        public override MappingItem Get(Guid entityId)
        {
            // base.Get checks existence first, so lookups are only loaded for an item that was
            // found.
            return LoadLookUps(base.Get(entityId));
        }

        public IEnumerable<MappingItem> GetCollectionBasic(Expression<Func<MappingItem, bool>> whereExpression)
        {
            // Calling through base binds to the decorator's own overload and bypasses this class's
            // override, so no lookups are loaded. The cast selects the paging overload rather than
            // the sorting one for a null argument.
            return base.GetCollection(whereExpression, (IPagingParams)null);
        }

        public override IEnumerable<MappingItem> GetCollection(Expression<Func<MappingItem, bool>> whereExpression)
        {
            // Goes through this class's paging override, so lookups are loaded.
            return GetCollection(whereExpression, (IPagingParams)null);
        }

        public override IEnumerable<MappingItem> GetCollection(Expression<Func<MappingItem, bool>> whereExpression, IPagingParams queryParams)
        {
            // Select is deferred. LoadLookUps runs for each item only as the result is enumerated,
            // issuing one lookup query per item, and it runs again on every re-enumeration.
            return base.GetCollection(whereExpression, queryParams).Select(LoadLookUps);
        }

        public override MappingItem Add(MappingItem entity)
        {
            // Any Id set by the caller is overwritten.
            entity.Id = Guid.NewGuid();
            return base.Add(entity);
        }

        public override void Add(IEnumerable<MappingItem> entities)
        {
            // Materialized so that the Ids assigned below stay on the same objects that are handed
            // to the base Add.
            var items = entities as IList<MappingItem> ?? entities.ToList();
            items.ForEach(x => { x.Id = Guid.NewGuid(); });
            base.Add(items);
        }
                
        public void Remove(IEnumerable<MappingItem> items)
        {
            // Only the Ids are used; the base batch Remove checks that each exists before anything
            // is removed.
            base.Remove(items.Select(i => i.Id));
        }
        #endregion

        #region

        private MappingItem LoadLookUps(MappingItem mappingItem)
        {
            var mappingItemId = mappingItem.Id;
            // The Id is copied to a local so the predicate captures a plain value. The item is
            // changed in place and the same instance is returned.
            mappingItem.LookupItems = _fieldLookupItemManager.GetCollection(li => li.FieldMappingId == mappingItemId).ToList();
            return mappingItem;
        }

        #endregion
    }
}
