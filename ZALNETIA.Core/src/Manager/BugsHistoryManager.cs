/*
 * Manager for BugsHistory records keyed by Guid that only wraps the base manager; Filter is never
 * assigned, so it stays null.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class BugsHistoryManager : ManagerDecoratorBase<BugsHistory, Guid>, IBugsHistoryManager
    {
        public BugsHistoryManager(IManagerContract<BugsHistory, Guid> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<BugsHistory, bool>> Filter { get; }
    }
}
