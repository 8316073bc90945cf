/*
 * Wraps an inner manager for Guid-keyed RequirementsHistory records through ManagerDecoratorBase.
 * Filter is an unassigned get-only auto-property, so it reads null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class RequirementsHistoryManager : ManagerDecoratorBase<RequirementsHistory, Guid>, IRequirementsHistoryManager
    {
        public RequirementsHistoryManager(
            IManagerContract<RequirementsHistory, Guid> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<RequirementsHistory, bool>> Filter
        {
            get;
        }
    }
}
