/*
 * Runs a non-blank, changed TimeRun through Parse12HourTimeFormat when a schedule is checked.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSchedule
{
    public class CheckTimeRun : ValidationsBase<Common.Domain.TestSchedule>
    {

        public override void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return;
            if (oldEntity != null && newEntity.TimeRun == oldEntity.TimeRun) return;

            if (!string.IsNullOrWhiteSpace(newEntity.TimeRun))
                newEntity.TimeRun.Parse12HourTimeFormat();
        }
    }
}
