using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre
{
    /// <summary>
    /// A new project task gets the project-task type code when none was sent, and a negative
    /// percentage or remaining estimate is raised to 0.
    /// </summary>
    public class SetDefaultValuesForSomeFieldsOfProjectTask : IBizPreRule<ZALNETIA.Common.Domain.ProjectTask>
    {
        public ZALNETIA.Common.Domain.ProjectTask Process(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (oldEntity == null && string.IsNullOrWhiteSpace(newEntity.TaskTypeCode))
            {
                newEntity.TaskTypeCode = TaskTypeCodeFilterForProjectTask.ProjectTasksTypeCode;
            }

            if (newEntity.PctComplete < 0)
            {
                newEntity.PctComplete = 0;
            }

            if (newEntity.EstHrsRemaining < 0)
            {
                newEntity.EstHrsRemaining = 0;
            }

            return newEntity;
        }
    }
}
