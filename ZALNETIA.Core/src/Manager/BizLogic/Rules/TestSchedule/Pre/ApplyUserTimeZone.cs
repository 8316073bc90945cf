using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre
{
    using Common = ZALNETIA.Common;

    public class ApplyUserTimeZone : IBizPreRule<Common.Domain.TestSchedule>, IBizPreBulkRule<Common.Domain.TestSchedule>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public ApplyUserTimeZone(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Common.Domain.TestSchedule Process(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return null;

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<Common.Domain.TestSchedule> Process(List<Common.Domain.TestSchedule> newEntities, List<Common.Domain.TestSchedule> oldEntities)
        {
            if (newEntities == null) return null;

            for (var i = 0; i < newEntities.Count; i++)
            {
                // Old entities are matched by index, so a non-null old list must be at least as
                // long as the new one.
                ProcessEntity(newEntities[i], oldEntities == null ? null : oldEntities[i]);
            }

            return newEntities;
        }

        private void ProcessEntity(Common.Domain.TestSchedule newEntity, Common.Domain.TestSchedule oldEntity)
        {
            if (newEntity == null) return;

            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, ((IEntity)newEntity).GetEntityCode(), newEntity.GetType());

            // Positive when the server is ahead of the user, so user times move forward; e.g.
            // server +5.5 and user +2 give 3.5 hours.
            double serverTimezoneOffset = _lorbevelRequestContext.ServerTimeOffset - _lorbevelRequestContext.UserTimeZoneCodeOffset;
            var daysRun = newEntity.DaysRun;
            var timeRun = newEntity.TimeRun;
            var dateBegin = newEntity.DateBegin;
            var dateEnd = newEntity.DateEnd;

            //convert time zone to Rules Engine Job Server
            ConvertDateTime(ref daysRun, ref timeRun, ref dateBegin, ref dateEnd, serverTimezoneOffset);
            newEntity.DaysRun = daysRun;
            newEntity.TimeRun = timeRun;
            newEntity.DateBegin = dateBegin;
            newEntity.DateEnd = dateEnd;
        }

        public void ConvertDateTime(ref string daysRun, ref string timeRun, ref DateTime? dateBegin, ref DateTime? dateEnd, double timeZoneOffset)
        {
            string newdaysRun = string.Empty;
            // The begin and end dates move only when the shifted run time crosses midnight; the
            // factor is set below once the shifted time is known.
            int dateChangeFactor = (timeZoneOffset > 0) ? 1 : -1;//Time Zone are of 2 directions
            string prevDay;

            var runTime = timeRun.Parse12HourTimeFormat();
            if (timeZoneOffset != 0)
            {
                var timeRunDateTime = DateTime.Today + runTime;
                var newTimeRunDateTime = timeRunDateTime.AddHours((int)timeZoneOffset); //Add Hours
                // Fractional part as minutes, e.g. 3.5 gives 0.5 * 60 = 30; AddHours added only
                // the whole hours, so the minutes are added here once.
                var minutes = (timeZoneOffset - (int)timeZoneOffset) * 60; //Calculate the minutes from fractional part
                newTimeRunDateTime = newTimeRunDateTime.AddMinutes(minutes); //Add Minutes, if any
                dateChangeFactor = (newTimeRunDateTime.Date - timeRunDateTime.Date).Days;
                // Only the clock time is kept; the dates and days move by the number of
                // midnights the shifted time crossed.
                timeRun = newTimeRunDateTime.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture); //Create new Time from the final Datetime
                dateBegin = dateBegin?.AddDays(dateChangeFactor);//BeginDate also Changed
                dateEnd = dateEnd?.AddDays(dateChangeFactor);//Till Date also Changed

                // An empty list and the full week are left alone, since shifting all seven days
                // gives all seven days back.
                if (daysRun.Length != 0 && daysRun != "Mon, Tue, Wed, Thu, Fri, Sat, Sun") //Send it to job server in Correct Day
                {
                    var arrDay = "Mon, Tue, Wed, Thu, Fri, Sat, Sun".Split(',').Select(d => d.TrimStart()).ToArray();//TrimStart is used due to extra space in front for Ease in replace function of string
                    for (var i = (0); i <= (6); i++)//Determining the right days
                    {
                        // Wraps the week at either end: with factor 1, Mon (i = 0) reads Sun; with
                        // factor -1, Sun (i = 6) reads Mon.
                        if ((i - dateChangeFactor) == -1) prevDay = "Sun";//Edge cases
                        else if ((i - dateChangeFactor) == 7) prevDay = "Mon";
                        else prevDay = arrDay[i - dateChangeFactor];

                        // Substring match on the three-letter names; the result is rebuilt in
                        // Mon..Sun order with ", " separators.
                        if (daysRun.Contains(prevDay))
                        {
                            if (newdaysRun.Length != 0) newdaysRun += ", ";
                            newdaysRun += arrDay[i];
                        }
                    }
                    daysRun = newdaysRun;
                }
            }
        }
    }
}
