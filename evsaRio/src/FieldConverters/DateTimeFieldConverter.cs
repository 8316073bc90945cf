/*
 * Converts date-time field values between the string shapes QAC uses and the text sent to Jira.
 * Each public method first turns its input into a nullable DateTime. Toward Jira, the parser
 * depends on whether the source field is custom. An internal formatter then picks the output
 * shape. Empty or whitespace strings and null become "no value", while unparseable strings and
 * unexpected types throw.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using System;
using System.Globalization;

namespace evsaRio.FieldConverters
{
    public class DateTimeFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.IDateTimeFieldConverter
    {
        /// <summary>
        /// Neither the Jira formatter nor this pattern gives a culture, so ':' is the current
        /// culture's time separator. Under the invariant culture, 5 March 2024 14:07:09.123 gives
        /// "2024-03-05T14:07:09.123".
        /// </summary>
        public const string JiraDateTimeStringFormat = "yyyy-MM-dd'T'HH:mm:ss.fff";

        public const string QACNonCustomDateTimeStringFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private const string QACCustomDateTimeStringPreferableFormat = "MM/dd/yyyy";
        private readonly ILogger _logger;

        /// <summary>
        /// TryParseExact needs one of these patterns to match the whole string, and the month comes
        /// first. "03/05/2024" and "03/05/2024 2:07 PM" both parse, but "13/01/2024" fails.
        /// </summary>
        private readonly string[] _qacCustomDateTimeStringFormats =
        {"MM/dd/yyyy", "MM/dd/yyyy h:mm:ss tt", "MM/dd/yyyy h:mm tt", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy HH:mm"};

        public DateTimeFieldConverter(ILogManager logManager)
            : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.DateTime)
        {
            _logger = logManager.GetLogger("DateTime Field Converter");
        }

        /// <summary>
        /// Custom and native Jira fields get the same text, and a missing value becomes an empty
        /// string rather than null.
        /// </summary>
        internal object ConvertValueToJiraFormat(DateTime? value, bool isDestinationCustomField)
        {
            if (value.HasValue)
            {
                return value.Value.ToString(JiraDateTimeStringFormat);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Custom QAC fields get a month-first, date-only string, so 5 March 2024 14:07 becomes
        /// "03/05/2024" and the time is lost. Native fields keep the DateTime itself. With no
        /// value, custom fields get null and native fields get DateTime.MinValue.
        /// </summary>
        internal object ConvertValueToQACFormat(DateTime? value, bool isDestinationCustomField)
        {
            if (value.HasValue)
            {
                if (isDestinationCustomField)
                {
                    return value.Value.ToString(QACCustomDateTimeStringPreferableFormat,
                        CultureInfo.InvariantCulture);
                }
                else
                {
                    return value.Value;
                }
            }
            else
            {
                if (isDestinationCustomField)
                {
                    return null;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            DateTime? value;
            if (source is string)
            {
                var valueAsString = (string)source;
                if (string.IsNullOrWhiteSpace(valueAsString))
                {
                    value = null;
                }
                else
                {
                    DateTime outDateTime;

                    bool success;

                    // Custom QAC fields hold month-first text while native ones use the year-first
                    // pattern, so the source side picks the parser. For example, "2024-03-05
                    // 14:07:09.123" parses only when isSourceCustomField is false.
                    if (isSourceCustomField)
                    {
                        success = TryParseQACCustomDateTimeFieldString(valueAsString, out outDateTime);
                    }
                    else
                    {
                        success = TryParseQACDateTimeFieldString(valueAsString, out outDateTime);
                    }

                    if (success)
                    {
                        value = outDateTime;
                    }
                    else
                    {
                        throw new FormatException($"Could not convert string '{source}' to DateTime.");
                    }
                }
            }
            else if (source is DateTime)
            {
                value = (DateTime)source;
            }
            else if (source == null)
            {
                value = null;
            }
            else
            {
                throw new ArgumentException($"Expected types are 'DateTime' or 'String' but '{source.GetType().Name}' occurred");
            }
   
            return ConvertValueToJiraFormat(value, isDestinationCustomField);
        }

        internal bool TryParseQACDateTimeFieldString(string source, out DateTime dateTime)
        {
            // The match must be exact and include milliseconds, so "2024-03-05 14:07:09" without
            // the ".fff" part fails.
            return DateTime.TryParseExact(source, QACNonCustomDateTimeStringFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out dateTime);
        }

        internal bool TryParseQACCustomDateTimeFieldString(string source, out DateTime dateTime)
        {
            return DateTime.TryParseExact(source, _qacCustomDateTimeStringFormats, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out dateTime);
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            DateTime? value;
            if (source is string)
            {
                var valueAsString = (string)source;
                if (string.IsNullOrWhiteSpace(valueAsString))
                {
                    value = null;
                    
                }
                else
                {
                    DateTime outDateTime;
                    // Unlike the QAC direction, this uses free-form parsing in the current
                    // culture. A Jira string such as "2024-03-05T14:07:09.123+01:00" is accepted,
                    // and its offset is converted to local time.
                    if (DateTime.TryParse(valueAsString, out outDateTime))
                    {
                        value = outDateTime;
                    }
                    else
                    {
                        throw new FormatException($"Could not convert string '{source}' to DateTime.");
                    }
                }
            }
            else if (source == null)
            {
                value = null;
            }
            else
            {
                // A DateTime object is rejected in this direction, although the QAC-to-Jira path
                // accepts one.
                throw new ArgumentException(
                    $"Expected type is 'String' but '{source.GetType().Name}' occurred. Default value will be used.");
            }

            return ConvertValueToQACFormat(value, isDestinationCustomField);
        }
    }
}
