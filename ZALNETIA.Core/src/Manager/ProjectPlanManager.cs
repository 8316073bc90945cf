/*
 * Wraps an inner int-keyed ProjectPlan manager through ManagerDecoratorBase, adding no members of
 * its own beyond a Filter getter that always returns null.
 */
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class ProjectPlanManager : ManagerDecoratorBase<ProjectPlan, int>, IProjectPlanManager
    {
        public ProjectPlanManager(IManagerContract<ProjectPlan, int> manager, IProjectPlanRepository projectPlanRepository)
            : base(manager)
        {

        }
        
        protected override Expression<System.Func<ProjectPlan, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
