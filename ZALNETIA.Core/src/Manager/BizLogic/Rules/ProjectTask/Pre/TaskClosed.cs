using System;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre
{
    /// <summary>
    /// When a task enters a status containing "Closed" (as DefectClosed does for defects), it is
    /// marked 100% complete with no hours remaining, and unset actual dates become today.
    /// </summary>
    public class TaskClosed : IBizPreRule<ZALNETIA.Common.Domain.ProjectTask>
    {
        public ZALNETIA.Common.Domain.ProjectTask Process(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            var isClosed = newEntity.StatusCode?.Contains("Closed") ?? false;
            // Only the transition into closed is stamped; re-saving a closed task keeps its values.
            if (isClosed && (oldEntity == null || oldEntity.StatusCode?.Contains("Closed") != true))
            {
                newEntity.PctComplete = 100;
                newEntity.EstHrsRemaining = 0;
                if (newEntity.ActStart == DateTime.MinValue)
                {
                    newEntity.ActStart = DateTime.Today;
                }

                if (newEntity.ActFinish == DateTime.MinValue)
                {
                    newEntity.ActFinish = DateTime.Today;
                }
            }

            return newEntity;
        }
    }
}
