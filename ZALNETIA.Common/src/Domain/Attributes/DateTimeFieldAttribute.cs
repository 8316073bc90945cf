using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// How the value of a date field is taken.
    /// </summary>
    public enum DateRules
    {
        /// <summary>
        /// Date and time as given.
        /// </summary>
        Exact,

        /// <summary>
        /// Year, month and day only, at midnight.
        /// </summary>
        YearMonthDateMidnight
    }

    /// <summary>
    /// Marks a date field and the rule its value follows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DateTimeFieldAttribute : Attribute
    {
        public DateRules Rules { get; }

        public DateTimeFieldAttribute(DateRules rules = DateRules.Exact)
        {
            Rules = rules;
        }
    }
}
