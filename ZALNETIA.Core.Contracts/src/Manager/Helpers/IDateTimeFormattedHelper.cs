/*
 * Formats DateTime values as date or date-time strings, reports offsets as doubles for the
 * current, server and database contexts or for a given code, and exposes the date format and a
 * dictionary of formats.
 */
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Contracts.Manager.Helpers
{
    public interface IDateTimeFormattedHelper
    {
        string GetFormattedValueForDateTimeProp(DateTime propValue, bool timeFormatWithSeconds = false);
        string GetFormattedValueForDateProp(DateTime propValue);
        double GetTzOffset();
        double GetServerTzOffset();
        double GetDatabaseServerTzOffset();
        /// <summary>
        /// tzCode defaults to null when the caller passes none.
        /// </summary>
        double GetTzCodeOffset(string tzCode = null);
        string GetDateFormat();
        DateTime GetDateTimeUsingTzOffset(DateTime propValue);
        Dictionary<string, string> GetDateFormatDictionary();
    }
}
