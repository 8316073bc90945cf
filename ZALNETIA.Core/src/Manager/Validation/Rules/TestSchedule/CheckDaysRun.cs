/*
 * Checks each comma-separated entry of a schedule's DaysRun against the "WeekDays_Short"
 * validation codes. The work is skipped when the value is blank or unchanged from the stored
 * schedule.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSchedule
{
    public class CheckDaysRun : CommonValidationsBase, IValidationRule<Common.Domain.TestSchedule>
    {
        public CheckDaysRun(IValidationRepository validationRepository,
                            IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return;
            if (oldEntity != null && newEntity.DaysRun == oldEntity.DaysRun) return;

            if (!string.IsNullOrWhiteSpace(newEntity.DaysRun))
            {
                // A value such as "X, Y" splits into "X" and " Y", and Trim turns the second into
                // "Y" before lookup. "X,,Y" yields an empty entry, which is looked up too.
                var drs = newEntity.DaysRun.Split(',');
                foreach (var dr in drs)
                {
                    // One bad entry throws, and the message shows the whole DaysRun string, not
                    // just that entry.
                    if (!IsValidValidationCode(0, "WeekDays_Short", dr.Trim(), "ALL"))
                        throw new Exception(string.Format("Incorrect value in the 'Run on' field: {0}.", newEntity.DaysRun));
                }
            }
        }

        public void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity, List<Common.Domain.TestSchedule> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
