/*
 * Declares operations for turning a DateTime into a formatted string, reading several time zone
 * offsets, and shifting a DateTime by an offset.
 */
using System;


namespace ZALNETIA.Core.Contracts.Manager.Helpers
{
    public interface IDateTimeFormatedHelper
    {
        string GetFormatedValueForDateTimeProp(DateTime propValue, bool timeFormatWithSeconds = false);
        double GetTzOffset();
        double GetServerTzOffset();
        double GetTzCodeOffset();
        string GetDateFormat();
        DateTime GetDateTimeUsingTzOffset(DateTime propValue);
    }
}
