/*
 * Date and time helpers: relative "time ago" wording, parsing 12-hour clock strings into a time of
 * day, and week arithmetic. Both TimeAgo extensions subtract the value from the local clock and
 * pass the span to one shared TimeSpan formatter.
 */
using System;
using System.Globalization;

namespace ZALNETIA.Common.Extensions
{
	public static class DateTimeExtensions
	{
		public static string TimeAgo(this DateTime dateTime)
		{
			return TimeAgo(DateTime.Now - dateTime);
		}

		public static string TimeAgo(this DateTimeOffset dateTimeOffset)
		{
			return TimeAgo(DateTimeOffset.Now - dateTimeOffset);
		}

		/// <summary>
		/// Checks the largest unit first and returns on the first match, so 400 days gives "more
		/// than 1 years ago" and never reaches the month branch.
		/// </summary>
		public static string TimeAgo(TimeSpan span)
		{
			if (span.Days > 365)
			{
				int years = (span.Days / 365);
				return string.Format("more than {0} years ago", years);
			}

			if (span.Days > 30)
			{
				// Months round up and are capped at 12. For example, 45 days is 1 with remainder
				// 15, which becomes 2, and 365 days is 12 with remainder 5, which becomes 13 and
				// is capped to 12.
				var months = (span.Days / 30);
				if ((span.Days % 30) != 0)
				{
					months += 1;
				}

				if (months > 12)
				{
					months = 12;
				}

				return string.Format("{0} {1} ago", months, (months == 1 ? "month" : "months"));
			}

			if (span.Days > 7)
			{
				// Weeks also round up, so 8 days gives 2 weeks. Because the test is greater than
				// 7, exactly 7 days falls through and reads "7 days ago".
				var weeks = (span.Days / 7);
				if ((span.Days % 7) != 0)
				{
					weeks += 1;
				}

				return string.Format("{0} weeks ago", weeks);
			}

			// A single whole day reads as "yesterday", whatever the calendar dates are.
			if (span.Days > 0)
			{
				if (span.Days > 1)
					return string.Format("{0} days ago", span.Days);

				return "yesterday";
			}

			if (span.Hours > 0)
				return string.Format("about {0} {1} ago", span.Hours, span.Hours == 1 ? "hour" : "hours");

			if (span.Minutes > 0)
				return string.Format("about {0} {1} ago", span.Minutes, span.Minutes == 1 ? "minute" : "minutes");

			if (span.Seconds > 5)
				return string.Format("{0} seconds ago", span.Seconds);

			// A future value gives a span whose parts are all zero or negative, so it fails every
			// test above, fails the Ticks check, and returns an empty string.
			if (span.Seconds <= 5 && span.Ticks >= 0)
				return "just now";

			return string.Empty;
		}

		public static bool TryParse12HourTimeFormat(this string input, out TimeSpan time)
		{
			// Exact format with the invariant culture, so "9:05 PM" parses but "21:05" and input
			// without an AM/PM marker do not. NoCurrentDateDefault places the parsed time on the
			// earliest date rather than today.
			bool success = DateTime.TryParseExact(input, "h:mm tt",
				CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out DateTime tempTime);
			// Subtracting the date part leaves only the time of day. When parsing fails, tempTime
			// is the default value, so time comes out as zero.
			time = tempTime.Subtract(tempTime.Date);
			return success;
		}

		public static TimeSpan Parse12HourTimeFormat(this string input)
		{
			if (!TryParse12HourTimeFormat(input, out TimeSpan time))
			{
				// Throws a plain Exception naming the input when parsing fails.
				throw new Exception($"Could not parse the time value: '{input}'");
			}

			return time;
		}

		public static DateTime StartOfWeek(this DateTime dateTime, DayOfWeek startOfWeek)
		{
			// Counts the days back to the chosen week start, kept in 0 to 6. For a Monday start
			// and a Sunday date, (7 + (0 - 1)) % 7 = 6.
			int diff = (7 + (dateTime.DayOfWeek - startOfWeek)) % 7;
			// .Date drops the time of day from the result.
			return dateTime.AddDays(-1 * diff).Date;
		}

		public static DateTime AddWeek(this DateTime dateTime)
		{
			return dateTime.AddDays(7);
		}
	}
}
