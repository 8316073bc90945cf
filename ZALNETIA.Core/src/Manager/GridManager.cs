/*
 * Exposes a Metadata manager as IGridManager through the shared decorator base; Filter is never
 * assigned, so it is always null, as other decorators return when nothing is restricted.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager
{
    public class GridManager : ManagerDecoratorBase<Metadata, int>, IGridManager
    {
        public GridManager(IManagerContract<Metadata, int> baseManager)
            : base(baseManager)
        {
        }

        protected override Expression<Func<Metadata, bool>> Filter { get; }
    }
}
