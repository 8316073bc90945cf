/*
 * Turns a relative-date token such as "Today", "End Of This Quarter" or "10 Days Ago" into a
 * concrete date computed from the supplied today. The token is uppercased, stripped of spaces and
 * wrapped in square brackets. It is then matched first against fixed names and, failing that,
 * against numeric-prefix suffix patterns for days, weeks, months and years ago and for days from
 * now. A token that matches nothing, or whose number cannot be read, yields DateTime.MinValue when
 * noError is set and otherwise throws an Exception carrying one of the message fields. Offsets
 * from today keep its time of day, while calendar anchors such as month or quarter boundaries are
 * built at midnight.
 */
using System;
using System.Globalization;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class DateTokenConverter : IDateTokenConverter
    {
        /// <summary>
        /// Exception messages for numbered tokens whose number cannot be parsed; each is thrown
        /// only when noError is false.
        /// </summary>
        private readonly string NumberOfDaysValueNotFoundForDays = "The number of days is not specified for the xx Days Ago token." +
                                                      "The string should look like this: 10 Days Ago or" + 
                                                      "[10DAYSAGO], which means 10 days ago.";

        private readonly string NumberOfDaysValueNotFoundForWeeks = "The number of weeks is not specified for the xx Weeks Ago token. " +
                                                      "The string should look like this: 10 Weeks Ago or " + 
                                                      "[10WEEKSAGO] , which means 10 weeks ago.";

        private readonly string NumberOfDaysValueNotFoundForMonths = "The number of months is not specified for the xx Months Ago token. " +
                                                      "The string should look like this: 10 Months Ago or " + 
                                                      "[10MONTHSAGO], which means 10 months ago.";

        private readonly string NumberOfDaysValueNotFoundForYears = "The number of years is not specified for the xx Years Ago token. " +
                                                      "The string should look like this: 10 Years Ago or " + 
                                                      "[10YEARSAGO], which means 10 years ago.";

        private readonly string NumberOfDaysValueNotFoundForDaysFromNow = "The number of days is not specified for the xx Days From Now token. " +
                                                      "The string should look like this: 10 Days From Now or " + 
                                                      "[10DAYSFROMNOW], which means 10 days from today.";

        /// <summary>
        /// Format string filled with the caller's caption; it is used instead of InvalidDateToken
        /// whenever a caption is given.
        /// </summary>
        private readonly string ContainsInvalidDate = "{0} contains an invalid date, please try again.";

        private readonly string InvalidDateToken = "Invalid date token {0}. Cannot convert it to a valid date.";
        
        /// <summary>
        /// today is the reference date; caption only changes the wording of the unknown-token
        /// exception. A null token throws NullReferenceException when it is uppercased.
        /// </summary>
        public DateTime Convert(DateTime today, string token, bool noError = false, string caption = "")
        {
            // Normalization makes spacing and case irrelevant: " 10 days ago" becomes "10DAYSAGO"
            // and then "[10DAYSAGO]", so the spaced form and the bracketed form reach the same
            // branches.
            token = token.ToUpper().Replace(" ", string.Empty).Trim();

            if (!token.StartsWith("["))
            {
                token = "[" + token;
            }

            if (!token.EndsWith("]"))
            {
                token += "]";
            }

            var date = today;
            // Week boundaries follow the current culture's first day of the week, so the same date
            // can give different results on differently configured threads.
            var firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            int numberOfDaysToMove;

            switch (token)
            {
                case "[$DATE$TODAY]":
                case "[TODAY]":
                    date = today;
                    break;
                case "[YESTERDAY]":
                case "[1DAYAGO]":
                    date = today.AddDays(-1);
                    break;

                // This Week
                case "[BEGINNINGOFTHISWEEK]":
                    // Sunday is the first day of a week for users in United States
                    date = today.AddDays(((((int)today.DayOfWeek - (int) firstDayOfWeek) + 7) % 7) * (-1));
                    break;
                // The beginning-of-week case above steps back (DayOfWeek − FirstDayOfWeek + 7) % 7
                // days; this case adds 6 to reach the last day. For a Wednesday (3) with Sunday
                // (0) first, that is 3 days back and 3 forward. With Monday (1) first it is 2 back
                // and 4 forward, and a Sunday then steps back 6. Both cases keep today's time of
                // day.
                case "[ENDOFTHISWEEK]":
                    // Sunday is the first day of a week for users in United States
                    date = today.AddDays(((((int)today.DayOfWeek - (int) firstDayOfWeek) + 7) % 7) * (-1) + 6);
                    break;

                // This Month
                case "[BEGINNINGOFTHISMONTH]":
                    // Built with new DateTime, so the time of day of today is dropped.
                    date = new DateTime(today.Year, today.Month, 1);
                    break;
                case "[ENDOFTHISMONTH]":
                    // End of month is the first of the next month minus one day, which works for
                    // every month length. In February 2024 that is 1 March minus one day, giving
                    // 29 February. In December, AddMonths rolls into January of the next year, so
                    // the result is 31 December.
                    var tempDate = new DateTime(today.Year, today.Month, 1);
                    tempDate = tempDate.AddMonths(1);
                    date = tempDate.AddDays(-1);
                    break;

                // This Quarter
                case "[BEGINNINGOFTHISQUARTER]":
                    // Months 1–3, 4–6 and 7–9 map to quarters starting 1 January, 1 April and 1
                    // July; any other month (10–12) falls to the default and gives 1 October.
                    switch (today.Month)
                    {
                        case 1:
                        case 2:
                        case 3:
                            date = new DateTime(today.Year, 1, 1);
                            break;
                        case 4:
                        case 5:
                        case 6:
                            date = new DateTime(today.Year, 4, 1);
                            break;
                        case 7:
                        case 8:
                        case 9:
                            date = new DateTime(today.Year, 7, 1);
                            break;
                        default:
                            date = new DateTime(today.Year, 10, 1);
                            break;
                    }
                    break;
                case "[ENDOFTHISQUARTER]":
                    // Same grouping as above, ending on 31 March, 30 June, 30 September or, by
                    // default, 31 December.
                    switch (today.Month)
                    {
                        case 1:
                        case 2:
                        case 3:
                            date = new DateTime(today.Year, 3, 31);
                            break;
                        case 4:
                        case 5:
                        case 6:
                            date = new DateTime(today.Year, 6, 30);
                            break;
                        case 7:
                        case 8:
                        case 9:
                            date = new DateTime(today.Year, 9, 30);
                            break;
                        default:
                            date = new DateTime(today.Year, 12, 31);
                            break;
                    }
                    break;

                // This Year
                case "[BEGINNINGOFTHISYEAR]":
                // Aliases share one result. The named month cases below are fixed calendar dates
                // in today's year, whatever today's month is.
                case "[BEGINNINGOFJANUARY]":
                    date = new DateTime(today.Year, 1, 1);
                    break;
                case "[ENDOFTHISYEAR]":
                case "[ENDOFDECEMBER]":
                    date = new DateTime(today.Year, 12, 31);
                    break;
                case "[ENDOFJANUARY]":
                    date = new DateTime(today.Year, 1, 31);
                    break;
                case "[BEGINNINGOFFEBRUARY]":
                    date = new DateTime(today.Year, 2, 1);
                    break;
                case "[ENDOFFEBRUARY]":
                    // February's end comes from DaysInMonth so leap years are honoured: 29 in
                    // 2024, 28 in 2023.
                    date = new DateTime(today.Year, 2, DateTime.DaysInMonth(today.Year, 2));
                    break;
                case "[BEGINNINGOFMARCH]":
                    date = new DateTime(today.Year, 3, 1);
                    break;
                case "[ENDOFMARCH]":
                    date = new DateTime(today.Year, 3, 31);
                    break;
                case "[BEGINNINGOFAPRIL]":
                    date = new DateTime(today.Year, 4, 1);
                    break;
                case "[ENDOFAPRIL]":
                    date = new DateTime(today.Year, 4, 30);
                    break;
                case "[BEGINNINGOFMAY]":
                    date = new DateTime(today.Year, 5, 1);
                    break;
                case "[ENDOFMAY]":
                    date = new DateTime(today.Year, 5, 31);
                    break;
                case "[BEGINNINGOFJUNE]":
                    date = new DateTime(today.Year, 6, 1);
                    break;
                case "[ENDOFJUNE]":
                    date = new DateTime(today.Year, 6, 30);
                    break;
                case "[BEGINNINGOFJULY]":
                    date = new DateTime(today.Year, 7, 1);
                    break;
                case "[ENDOFJULY]":
                    date = new DateTime(today.Year, 7, 31);
                    break;
                case "[BEGINNINGOFAUGUST]":
                    date = new DateTime(today.Year, 8, 1);
                    break;
                case "[ENDOFAUGUST]":
                    date = new DateTime(today.Year, 8, 31);
                    break;
                case "[BEGINNINGOFSEPTEMBER]":
                    date = new DateTime(today.Year, 9, 1);
                    break;
                case "[ENDOFSEPTEMBER]":
                    date = new DateTime(today.Year, 9, 30);
                    break;
                case "[BEGINNINGOFOCTOBER]":
                    date = new DateTime(today.Year, 10, 1);
                    break;
                case "[ENDOFOCTOBER]":
                    date = new DateTime(today.Year, 10, 31);
                    break;
                case "[BEGINNINGOFNOVEMBER]":
                    date = new DateTime(today.Year, 11, 1);
                    break;
                case "[ENDOFNOVEMBER]":
                    date = new DateTime(today.Year, 11, 30);
                    break;
                case "[BEGINNINGOFDECEMBER]":
                    date = new DateTime(today.Year, 12, 1);
                    break;
                default:
                    // Tokens not matched by name reach here. Bare singular forms such as [DAYAGO]
                    // mean one unit; the other forms need a number in front of the unit.
                    if (token == "[DAYAGO]")
                    {
                        date = today.AddDays(-1);
                    }
                    else if (token.EndsWith("DAYSAGO]") || token.EndsWith("DAYAGO]"))
                    {
                        // Two parse attempts cover the singular and plural suffixes. For
                        // "[10DAYSAGO]", Substring(1) gives "10DAYSAGO]"; removing "DAYAGO]"
                        // changes nothing, so the first parse fails. Removing "DAYSAGO]" then
                        // leaves "10", giving today minus 10 days. int.TryParse also accepts a
                        // leading minus sign, so "[-3DAYSAGO]" moves 3 days forward.
                        if (int.TryParse(token.Substring(1).Replace("DAYAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddDays(-1 * numberOfDaysToMove);
                        }
                        else if (int.TryParse(token.Substring(1).Replace("DAYSAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            // A value that parses but lands outside the DateTime range, e.g.
                            // 9999999 days, makes AddDays throw ArgumentOutOfRangeException even
                            // when noError is true. A number too long for int fails to parse and
                            // takes the noError path below.
                            date = today.AddDays(-1 * numberOfDaysToMove);
                        }
                        else if (noError)
                        {
                            // MinValue marks an unreadable count; callers that pass noError must
                            // test for it.
                            date = DateTime.MinValue;
                        }
                        else
                        {
                            throw new Exception(NumberOfDaysValueNotFoundForDays);
                        }
                    }
                    else if (token == "[WEEKAGO]")
                    {
                        date = today.AddDays(-7);
                    }
                    else if (token.EndsWith("WEEKSAGO]") || token.EndsWith("WEEKAGO]"))
                    {
                        // Weeks become days at 7 per week: "[3WEEKSAGO]" gives today minus 21
                        // days.
                        if (int.TryParse(token.Substring(1).Replace("WEEKAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddDays(-7 * numberOfDaysToMove);
                        }
                        else if (int.TryParse(token.Substring(1).Replace("WEEKSAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddDays(-7 * numberOfDaysToMove);
                        }
                        else if (noError)
                        {
                            date = DateTime.MinValue;
                        }
                        else
                        {
                            throw new Exception(NumberOfDaysValueNotFoundForWeeks);
                        }
                    }
                    else if (token == "[MONTHAGO]")
                    {
                        date = today.AddMonths(-1);
                    }
                    else if (token.EndsWith("MONTHSAGO]") || token.EndsWith("MONTHAGO]"))
                    {
                        // AddMonths keeps the day where possible and clamps to the target month's
                        // last day otherwise: from 31 March, "[1MONTHAGO]" gives 28 or 29
                        // February.
                        if (int.TryParse(token.Substring(1).Replace("MONTHAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddMonths(-1 * numberOfDaysToMove);
                        }
                        else if (int.TryParse(token.Substring(1).Replace("MONTHSAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddMonths(-1 * numberOfDaysToMove);
                        }
                        else if (noError)
                        {
                            date = DateTime.MinValue;
                        }
                        else
                        {
                            throw new Exception(NumberOfDaysValueNotFoundForMonths);
                        }
                    }
                    else if (token == "[YEARAGO]")
                    {
                        date = today.AddYears(-1);
                    }
                    else if (token.EndsWith("YEARSAGO]") || token.EndsWith("YEARAGO]"))
                    {
                        // AddYears turns 29 February into 28 February when the target year is not
                        // a leap year.
                        if (int.TryParse(token.Substring(1).Replace("YEARAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddYears(-1 * numberOfDaysToMove);
                        }
                        else if (int.TryParse(token.Substring(1).Replace("YEARSAGO]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddYears(-1 * numberOfDaysToMove);
                        }
                        else if (noError)
                        {
                            date = DateTime.MinValue;
                        }
                        else
                        {
                            throw new Exception(NumberOfDaysValueNotFoundForYears);
                        }
                    }
                    else if (token.EndsWith("DAYFROMNOW]") || token.EndsWith("DAYSFROMNOW]"))
                    {
                        // The only forward-looking pattern. There is no bare [DAYFROMNOW] case, so
                        // a count is required, and "[5DAYSFROMNOW]" gives today plus 5 days.
                        if (int.TryParse(token.Substring(1).Replace("DAYFROMNOW]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddDays(numberOfDaysToMove);
                        }
                        else if (int.TryParse(token.Substring(1).Replace("DAYSFROMNOW]", string.Empty), out numberOfDaysToMove))
                        {
                            date = today.AddDays(numberOfDaysToMove);
                        }
                        else if (noError)
                        {
                            date = DateTime.MinValue;
                        }
                        else
                        {
                            throw new Exception(NumberOfDaysValueNotFoundForDaysFromNow);
                        }
                    }
                    else if (noError)
                    {
                        // Any unrecognized token returns MinValue instead of throwing when noError
                        // is set.
                        date = DateTime.MinValue;
                    }
                    else
                    {
                        // With a caption, the message names the field; otherwise it shows the
                        // normalized, bracketed token rather than the caller's original text.
                        if (!string.IsNullOrEmpty(caption))
                        {
                            throw new Exception(string.Format(ContainsInvalidDate, caption));
                        }

                        throw new Exception(string.Format(InvalidDateToken, token));
                    }
                    break;
            }

            return date;
        }
    }
}
