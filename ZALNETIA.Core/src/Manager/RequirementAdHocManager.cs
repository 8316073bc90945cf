/*
 * Wraps an inner manager for RequirementAdHoc views through ManagerDecoratorBase, keyed by int,
 * with no members of its own beyond a Filter that returns null.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class RequirementAdHocManager : ManagerDecoratorBase<RequirementAdHoc, int>, IRequirementAdHocManager
    {
        public RequirementAdHocManager(IManagerContract<RequirementAdHoc, int> baseManager)
            : base(baseManager)
        {
        }

        protected override Expression<Func<RequirementAdHoc, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
