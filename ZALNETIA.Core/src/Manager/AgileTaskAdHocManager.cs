/*
 * Decorates the base manager for AgileTaskAdHoc view records keyed by int. The constructor hands
 * that manager to ManagerDecoratorBase, and Filter returns null instead of an expression.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class AgileTaskAdHocManager : ManagerDecoratorBase<AgileTaskAdHoc, int>, IAgileTaskAdHocManager
    {
        public AgileTaskAdHocManager(IManagerContract<AgileTaskAdHoc, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<AgileTaskAdHoc, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
