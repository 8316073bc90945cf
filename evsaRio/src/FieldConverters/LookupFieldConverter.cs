/*
 * Converts a single-value lookup field between QAComplete and Jira using the value pairs
 * configured on the mapping item, with no call to Jira. Empty input in either direction becomes
 * string.Empty. A value with no configured pair makes the base class throw, and the exception
 * reaches the caller, unlike the array converter, which skips such items.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using IFieldConverter = evsaRio.Contracts.FieldConverters.IFieldConverter;
using ILookupFieldConverter = evsaRio.Contracts.FieldConverters.ILookupFieldConverter;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Converter from QAComplete's <see cref="object"/> to Jira's <see cref="string"/> or vice versa
    /// </summary>
    public class LookupFieldConverter : LookupFieldConverterBase, ILookupFieldConverter
    {
        private readonly ILogger _logger;

        /// <summary>Initializes a new instance of the <see cref="LookupFieldConverter" /> class.</summary>
        /// <param name="logManager">Log manager to contain our logger.</param>
        public LookupFieldConverter(ILogManager logManager)
            : base(ConvertableFieldType.Lookup)
        {
            _logger = logManager.GetLogger("Lookup Field Converter");
        }

        /// <inheritdoc cref="IFieldConverter" />
        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // Null and empty QAC values both map to string.Empty.
            if (source == null)
            {
                _logger.Trace(string.Format("Empty value for field '{0}'", mappingItem.InternalFieldName));
                return string.Empty;
            }
            if (source is string)
            {
                var sourceString = source as string;
                if (string.IsNullOrEmpty(sourceString)) 
                    return string.Empty;
                
                // For example, with a pair whose internal value is "high" and external value is
                // "3", the source "High" matches ignoring case and returns "3".
                return ConvertLookupValueFromQacToJira(mappingItem, sourceString);
            }
            // Non-string input throws.
            throw new System.ArgumentException(string.Format("Converted lookup value '{0}' should be of string type", source));
        }

        /// <inheritdoc cref="IFieldConverter" />
        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace(string.Format("Empty value for field '{0}'", mappingItem.ExternalFieldName));
                return string.Empty;
            }
            if (source is string)
            {
                var sourceString = source as string;
                // Whitespace-only Jira text also maps to string.Empty.
                if (string.IsNullOrWhiteSpace(sourceString))
                    return string.Empty;
                // Matches the external value ignoring case and returns the pair's internal value;
                // among several matches, the internal value that sorts first wins.
                return ConvertLookupValueFromJiraToQac(mappingItem, sourceString);
            }

            // Non-string values are logged and give string.Empty rather than an exception.
            _logger.Warn(string.Format("Converted lookup value '{0}' should be of string type", source));
            return string.Empty;
        }
    }
}
