/*
 * Wraps a base manager for field lookup items, giving every added item a fresh Guid before the add
 * is passed on, while bulk removal goes straight to the repository rather than through the wrapped
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain.Connector;
using System.Linq.Expressions;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager {
    public class FieldLookupItemManager : ManagerDecoratorBase<FieldLookupItem, Guid>, IFieldLookupItemManager {
        private readonly IFieldLookupItemRepository _fieldLookupItemRepository;
        public FieldLookupItemManager(IManagerContract<FieldLookupItem, Guid> baseManager, IFieldLookupItemRepository fieldLookupItemRepository)
            : base(baseManager) {
            _fieldLookupItemRepository = fieldLookupItemRepository;
        }
        protected override Expression<Func<FieldLookupItem, bool>> Filter { get; }
        public void Remove(IEnumerable<FieldLookupItem> items) {
            _fieldLookupItemRepository.Remove(items);
        }

        /// <summary>
        /// Any Id the caller set is overwritten, so callers must read the assigned Id from the
        /// entity or the return value.
        /// </summary>
        public override FieldLookupItem Add(FieldLookupItem entity) {
            entity.Id = Guid.NewGuid();
            return base.Add(entity);
        }

        public override void Add(IEnumerable<FieldLookupItem> entities) {
            // Materializing once matters for lazy sequences, since enumerating twice could yield
            // new objects whose Ids were never set.
            var items = entities as IList<FieldLookupItem> ?? entities.ToList();
            items.ForEach(x => x.Id = Guid.NewGuid());
            base.Add(items);
        }
    }
}
