/*
 * Requires a start date whenever an end date is given, and keeps the end no earlier than the
 * start. DateTime.MinValue is treated the same as no value.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSchedule
{
    public class CheckDateEnd : ValidationsBase<Common.Domain.TestSchedule>
    {
        public override void Check(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return;
            if (newEntity.DateEnd.HasValue && newEntity.DateEnd.Value != DateTime.MinValue)
            {
                if (!newEntity.DateBegin.HasValue || newEntity.DateBegin.Value == DateTime.MinValue)
                    throw new Exception("The End Date value is specified, but the Start Date value is not specified, please try again.");
                // Equal dates pass, while an end one day before the begin throws.
                if (newEntity.DateEnd < newEntity.DateBegin)
                    throw new Exception("The end date must be later than the start date, please try again.");
            }
        }
    }
}
