/*
 * Converts date-time values between QAC and Jira: toward Jira as text with an offset, and toward
 * QAC as local DateTime values. Both directions accept several input types. Unlike the plain
 * date-time converter, this one logs and falls back to a default when a string can't be parsed or
 * the type is unexpected, instead of throwing.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using System;

namespace evsaRio.FieldConverters
{
    public class DateTimeOffsetFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.IDateTimeOffsetFieldConverter
    {
        /// <summary>
        /// At UTC+1, 5 March 2024 14:07:09.123 gives "2024-03-05T14:07:09.123+01:00".
        /// </summary>
        public const string JiraDateTimeOffsetStringFormat = "yyyy-MM-dd'T'HH:mm:ss.fffzzz";

        private readonly ILogger _logger;

        public DateTimeOffsetFieldConverter(ILogManager logManager)
            : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.DateTime)
        {
            JiraTimeOffset = TimeSpan.Zero;
            _logger = logManager.GetLogger("DateTimeOffset Field Converter");
        }

        public TimeSpan JiraTimeOffset { get; set; }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                return string.Empty;
            }
            if (source is DateTimeOffset)
            {
                return ((DateTimeOffset)source).ToString(JiraDateTimeOffsetStringFormat);
            }
            if (source is DateTime)
            {
             
                // DateTime.MinValue is treated as "no date" and sent as an empty string, the same
                // as null.
                if ((DateTime)source == DateTime.MinValue)
                {
                    return string.Empty;
                }
                // The DateTimeOffset constructor takes its offset from the DateTime's Kind: UTC
                // gives +00:00, while Local or Unspecified take the machine's local offset.
                var offset = new DateTimeOffset((DateTime)source);
                return offset.ToString(JiraDateTimeOffsetStringFormat);
            }
            if (source is string)
            {
                DateTimeOffset outDateTimeOffset;
                if (DateTimeOffset.TryParse((string)source, out outDateTimeOffset))
                {
                    // The parsed value is shifted to local time before formatting, and zzz on a
                    // local DateTime prints the machine's offset. The instant is kept but written
                    // in local time.
                    return outDateTimeOffset.LocalDateTime.ToString(JiraDateTimeOffsetStringFormat);
                }

                // Try to parse string as DateTime
                DateTime outDateTime;
                if (DateTime.TryParse((string)source, out outDateTime))
                {
                    return outDateTime.ToString(JiraDateTimeOffsetStringFormat);
                }

                _logger.Warn($"Could not convert string '{source}' to DateTime/DateTimeOffset. Default value will be used.");
                // An unparseable string is sent as the minimum date with the local offset, not as
                // an empty string, so Jira receives a real value.
                return DateTime.MinValue.ToString(JiraDateTimeOffsetStringFormat);
            }

            _logger.Error($"Expected type is 'DateTimeOffset' but '{source.GetType().Name}' occurred");
            return string.Empty;
        }
        
        public override object ConvertPlainJiraValueToQac(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                return null;
            }
            
            if (source is DateTimeOffset)
            {
                // Jira values are returned as local DateTime, so QAC sees machine-local time
                // whatever offset Jira sent.
                return ((DateTimeOffset) source).LocalDateTime;
            }

            if (source is string)
            {
                DateTimeOffset outDateTimeOffset;
                if (DateTimeOffset.TryParse((string) source, out outDateTimeOffset))
                {
                    return outDateTimeOffset.LocalDateTime;
                }

                _logger.Warn($"Could not convert string '{source}' to DateTimeOffset. Default value will be used.");
                // This fallback is DateTime.MinValue, which the QAC-to-Jira direction turns back
                // into an empty string.
                return DateTime.MinValue;
            }

            _logger.Error($"Expected type is 'string' but '{source.GetType().Name}' occurred. Default value will be used.");
            return DateTime.MinValue;
        }
    }
}
