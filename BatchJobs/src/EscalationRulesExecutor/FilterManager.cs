using System;

namespace BatchJobs.EscalationRulesExecutor
{
    /// <summary>
    /// Фильтр для правил по рабочим дням.
    /// </summary>
    public static class FilterManager
    {
        /// <summary>
        /// Возвращает true, если текущий день является рабочим днём.
        /// </summary>
        public static bool IsTodayWorkingDay(string workDaysPrefValue)
        {
            // Uses the local date of the machine running the job.
            return IsWorkingDay(workDaysPrefValue, DateTime.Today);
        }

        /// <summary>
        /// Возвращает true, если указанный день является рабочим днём.
        /// </summary>
        public static bool IsWorkingDay(string workDaysPrefValue, DateTime date)
        {
            var dayOfWeek = 0;

            // Appending seven 'Y' characters makes missing or short values count as working days:
            // null or "" gives all days working, and "YYYYYNN" closes the weekend. Only an
            // uppercase 'Y' counts, after ToUpper, so any other letter means a non-working day.
            workDaysPrefValue = workDaysPrefValue?.Trim().ToUpper() + "YYYYYYY"; // Недостающие дни считаются рабочими.

            // Maps the week to Monday = 0 through Sunday = 6, so position 0 of the preference is
            // Monday; DayOfWeek itself starts at Sunday.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dayOfWeek = 0;
                    break;
                case DayOfWeek.Tuesday:
                    dayOfWeek = 1;
                    break;
                case DayOfWeek.Wednesday:
                    dayOfWeek = 2;
                    break;
                case DayOfWeek.Thursday:
                    dayOfWeek = 3;
                    break;
                case DayOfWeek.Friday:
                    dayOfWeek = 4;
                    break;
                case DayOfWeek.Saturday:
                    dayOfWeek = 5;
                    break;
                case DayOfWeek.Sunday:
                    dayOfWeek = 6;
                    break;
            }

            return workDaysPrefValue[dayOfWeek] == 'Y';
        }
    }
}
