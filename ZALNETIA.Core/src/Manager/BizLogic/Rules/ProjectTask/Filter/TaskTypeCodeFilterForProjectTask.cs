using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter
{
    /// <summary>
    /// The Tasks table also holds other task kinds; project tasks are the rows whose TaskTypeCode
    /// is "ProjectTasks" (the value the task mapping always writes).
    /// </summary>
    public class TaskTypeCodeFilterForProjectTask : IBizFilterRule<ZALNETIA.Common.Domain.ProjectTask>
    {
        public const string ProjectTasksTypeCode = "ProjectTasks";

        public Expression<Func<ZALNETIA.Common.Domain.ProjectTask, bool>> Filter()
        {
            return x => x.TaskTypeCode == ProjectTasksTypeCode;
        }
    }
}
