using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre
{
    using Common = ZALNETIA.Common;

	/// <summary>
	/// When a schedule's run time is edited, adjusts LastScheduleDate so today's run happens or is
	/// skipped as the new time requires.
	/// </summary>
	public class SetLastScheduleDate : IBizPreRule<Common.Domain.TestSchedule>, IBizPreBulkRule<Common.Domain.TestSchedule>
	{
		private readonly ILorbevelRequestContext _lorbevelRequestContext;

		public SetLastScheduleDate(ILorbevelRequestContext lorbevelRequestContext)
		{
			_lorbevelRequestContext = lorbevelRequestContext;
		}

		public Common.Domain.TestSchedule Process(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
		{
			if (newEntity == null)
				return null;

			ProcessEntity(newEntity, oldEntity, DateTime.Now);

			return newEntity;
		}

		public List<Common.Domain.TestSchedule> Process(List<Common.Domain.TestSchedule> newEntities, List<Common.Domain.TestSchedule> oldEntities)
		{
			if (newEntities == null)
				return null;

			// One timestamp for the whole batch keeps every item compared against the same moment.
			var now = DateTime.Now;

			// Old and new lists are paired by index, so they must be the same length and order.
			for (int i = 0; i < newEntities.Count; i++)
				ProcessEntity(newEntities[i], oldEntities?[i], now);

			return newEntities;
		}

		internal void ProcessEntity(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity, DateTime now)
		{
			// Only updates are handled; creates and deletes pass through.
			if (newEntity == null || oldEntity == null)
				return;

			BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, newEntity.GetEntityCode(), newEntity.GetType());

			TimeSpan timeRunOld;
			// An unparseable old time leaves the date untouched; the new time is not checked and
			// parse errors from it propagate.
			if (oldEntity.TimeRun != newEntity.TimeRun && !string.IsNullOrWhiteSpace(oldEntity.TimeRun) && !string.IsNullOrWhiteSpace(newEntity.TimeRun) && oldEntity.TimeRun.TryParse12HourTimeFormat(out timeRunOld))
			{
				// Both times are placed on today's date: at 10:00, a move from 09:00 to 11:00
				// clears the date, and a move from 11:00 to 09:00 sets it to now.
				var timeRunOldDay = now.Date + timeRunOld;
				var timeRunNewDay = now.Date + newEntity.TimeRun.Parse12HourTimeFormat();

				// if the old timeRun day was already expired and the new (time-changed) timeRun day (not yet expired)
				if (timeRunOldDay < now && now <= timeRunNewDay)
				{
					// set the half first HHMMSS of the day to NULL i.o.t. to run it immediately in order to adapt the LastScheduleDate timestamp
					newEntity.LastScheduleDate = null;
				}

				// if the old timeRun day was not yet expired and the new (time-changed) timeRun day already expired
				else if (timeRunNewDay < now && now <= timeRunOldDay)
				{
					// set the half first HHMMSS of the day to given value of the scheduler check time i.o.t. to prevent the test running within the same day
					newEntity.LastScheduleDate = now;
				}
			}
		}
	}
}
