/*
 * Formats dates and times for display in the requesting user's chosen date format and time zone,
 * and resolves time-zone offsets in hours. Formatting shifts the value by the user offset minus
 * the server offset, both taken from the request context. It then turns the user's lower-case
 * pattern into a .NET pattern through a fixed table. Offsets for a time-zone code come from
 * validation records, and the result is 0 whenever none can be found or parsed.
 */
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class DateTimeFormattedHelper : IDateTimeFormattedHelper
    {
        private readonly IValidationManager _validationManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ISysInfoRepository _sysinfo;

        public DateTimeFormattedHelper(
            IValidationManager validationManager, ILorbevelRequestContext requestContext,
            ISortingParamsFactory sortingParamsFactory, IPreferenceManager preferenceManager,
            ISysInfoRepository sysInfo
            )
        {
            _validationManager = validationManager;
            _requestContext = requestContext;
            _sortingParamsFactory = sortingParamsFactory;
            _preferenceManager = preferenceManager;
            _sysinfo = sysInfo;
        }

        public string GetDateFormat()
        {
            var userId = _requestContext.UserId;
            var dateFormat = _preferenceManager.GetDateFormat(userId);
            return dateFormat;
        }

        /// <summary>
        /// Keys are user-facing patterns where mm means month; values use MM because lower-case mm
        /// means minutes in .NET format strings.
        /// </summary>
        private static Dictionary<string, string> formatDictionary = new Dictionary<string, string>()
        {
            {"mmm dd, yyyy","MMM dd, yyyy"},
            {"mm/dd/yyyy","MM/dd/yyyy"},
            {"mm-dd-yyyy","MM-dd-yyyy"},
            {"yyyy-mm-dd","yyyy-MM-dd"},
            {"dd mmm yyyy","dd MMM yyyy"},
            {"dd/mm/yyyy","dd/MM/yyyy"},
            {"dd-mm-yyyy","dd-MM-yyyy"},
            {"ddd mm/dd/yyyy","ddd MM/dd/yyyy"},
            {"ddd mm-dd-yyyy","ddd MM-dd-yyyy"},
            {"ddd dd/mm/yyyy","ddd dd/MM/yyyy"},
            {"ddd dd-mm-yyyy","ddd dd-MM-yyyy"}
        };

        public string GetFormattedValueForDateTimeProp(DateTime propValue, bool timeFormatWithSeconds = false)
        {
            string format = _requestContext.UserDateFormat;
            propValue = GetDateTimeUsingTzOffset(propValue);

            // A failed TryGetValue leaves format null, so blank and unknown patterns alike must be
            // replaced by the default here.
            if (string.IsNullOrWhiteSpace(format) || !formatDictionary.TryGetValue(format, out format))
            {
                format = "MM/dd/yyyy";
            }

            // Appends a 12-hour clock with AM/PM; the invariant culture keeps month and day names
            // in English whatever the thread culture is.
            format = format + " " + (timeFormatWithSeconds ? "hh:mm:ss tt" : "hh:mm tt");

            return propValue.ToString(format, CultureInfo.InvariantCulture);
        }

        public string GetFormattedValueForDateProp(DateTime propValue)
        {
            string format = _requestContext.UserDateFormat;
            if (string.IsNullOrWhiteSpace(format) || !formatDictionary.TryGetValue(format, out format))
            {
                format = "MM/dd/yyyy";
            }
            return propValue.ToString(format, CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTimeUsingTzOffset(DateTime propValue)
        {
            var tzOffsetHours = GetTzOffset();
            // Whole hours are added first and the fraction second, as minutes: -5.5 adds -5 hours,
            // then -(5.5 - 5) * 60 = -30 minutes; 5.75 adds 5 hours and then 45 minutes.
            propValue = propValue.AddHours((int)tzOffsetHours);

            if (tzOffsetHours < 0)
            {
                tzOffsetHours = -(-tzOffsetHours - (int)(-tzOffsetHours)) * 60;
            }
            else
            {
                tzOffsetHours = (tzOffsetHours - (int)(tzOffsetHours)) * 60;
            }
            propValue = propValue.AddMinutes(tzOffsetHours);
            return propValue;
        }

        public Dictionary<string, string> GetDateFormatDictionary()
        {
            return formatDictionary;
        }

        public double GetTzOffset()
        {
            var userTzOffset = this._requestContext.UserTimeZoneCodeOffset;
            var dbTzOffset = this._requestContext.ServerTimeOffset;
            // Difference between the user's offset and the server's, both in hours; a user at -5
            // against a server at +2 gives -7.
            return userTzOffset - dbTzOffset;
        }

        public double GetServerTzOffset()
        {
            // Local machine offset from UTC in hours, so 330 minutes become 5.5.
            return System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes / 60d;
        }

        public double GetDatabaseServerTzOffset()
        {
            return _sysinfo.GetDbDateTimeOffset();
        }

        public double GetTzCodeOffset(string tzCode)
        {
            // NaN marks an offset not yet resolved, so the lookup below runs only when the special
            // case did not match.
            double tzOffset = double.NaN;

            if (string.IsNullOrEmpty(tzCode))
            {
                tzCode = _requestContext.UserTimeZoneCode;
            }

            if (!string.IsNullOrWhiteSpace(tzCode))
            {
                if (tzCode == "GMT-07 Mountain (US/Canada)")
                {
                    tzOffset = -7;
                }

                if (double.IsNaN(tzOffset))
                {
                    // Looks for a global TimeZone validation record (app code ALL, project 0)
                    // whose code equals tzCode; its description holds the offset text.
                    var validationTmezone = _validationManager.GetCollection(x => x.AppCode == "ALL" && x.ProjectId == 0 && x.ValidationType == "TimeZone" && x.Code == tzCode).FirstOrDefault();

                    if (validationTmezone != null)
                    {
                        // Parsing uses the current culture; text that fails to parse gives offset
                        // 0, the same as a missing record.
                        if (!Double.TryParse(validationTmezone.Description, out tzOffset))
                        {
                            tzOffset = 0;
                        }
                    }
                    else
                    {
                        tzOffset = 0;
                    }
                }
            }
            else
            {
                tzOffset = 0;
            }
            return tzOffset;
        }
    }
}
