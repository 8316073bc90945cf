/*
 * Exposes project tasks through the base manager decorator without adding behaviour; its Filter
 * property is never assigned and so is null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class TaskManager : ManagerDecoratorBase<ProjectTask, int>, ITaskManager
    {
        public TaskManager(IManagerContract<ProjectTask, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<ProjectTask, bool>> Filter { get; }
    }
}
