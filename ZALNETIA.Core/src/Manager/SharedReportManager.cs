/*
 * Gives every shared report a fresh random Guid token as it is added, singly or in a batch, and
 * otherwise defers to the base manager.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager
{
    public class SharedReportManager :
        ManagerDecoratorBase<SharedReport, int>,
        ISharedReportManager
    {
        public SharedReportManager(IManagerContract<SharedReport, int> baseManager)
            : base(baseManager)
        {
        }

        protected override Expression<Func<SharedReport, bool>> Filter { get; }

        public override SharedReport Add(SharedReport entity)
        {
            // Any token already set on the entity is overwritten before the base add, so callers
            // cannot choose the token.
            entity.Token = Guid.NewGuid();
            return base.Add(entity);
        }

        public override void Add(IEnumerable<SharedReport> entities)
        {
            foreach (var report in entities)
                report.Token = Guid.NewGuid();

            base.Add(entities);
        }
    }
}
