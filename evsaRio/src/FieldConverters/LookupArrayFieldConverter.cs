/*
 * Converts a multi-value lookup field between a QAComplete string of items joined by ", " and a
 * Jira string array, using only the value pairs configured on the mapping item rather than
 * querying Jira. Each item goes through the base class's case-insensitive match, and an item with
 * no configured pair is logged and skipped. Jira input may arrive as a string collection or as a
 * JSON array string. Both end in the same per-item conversion and a ", "-joined QAC string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ServiceStack.Text;
using IFieldConverter = evsaRio.Contracts.FieldConverters.IFieldConverter;
using ILookupArrayFieldConverter = evsaRio.Contracts.FieldConverters.ILookupArrayFieldConverter;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Converter from QAComplete's <see cref="object"/> to Jira's <see cref="string[]"/> array or vice versa
    /// </summary>
    public class LookupArrayFieldConverter : LookupFieldConverterBase, ILookupArrayFieldConverter
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupArrayFieldConverter" /> class.
        /// </summary>
        /// <param name="logManager">Log manager to contain our logger.</param>
        public LookupArrayFieldConverter(ILogManager logManager)
            : base(ConvertableFieldType.LookupArray)
        {
            _logger = logManager.GetLogger("LookupArray Field Converter");
        }

        /// <inheritdoc cref="IFieldConverter" />
        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // Null QAC input becomes an empty array rather than null.
            if (source == null)
            {
                _logger.Trace("Empty value for field '{0}'", mappingItem.InternalFieldName);
                return new string[0];
            }
            if (source is string)
            {
                var sourceString = source as string;
                if (string.IsNullOrEmpty(sourceString))
                    return new string[0];

                // Splitting works only on ", ": "A, , B" gives "A" and "B" with the empty entry
                // removed, while "A,B" stays a single item.
                var items = sourceString.Split(new [] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                var result = new List<string>(items.Length);
                foreach (var item in items)
                {
                    try
                    {
                        // Finds the configured pair whose internal value equals the item ignoring
                        // case and returns its external value. Pairs are ordered by external value
                        // first, so among duplicates the lowest external value wins. With no match
                        // it throws, and the catches below skip the item.
                        var convertedValue = ConvertLookupValueFromQacToJira(mappingItem, item);
                        result.Add(convertedValue);
                    }
                    catch (ArgumentException ex)
                    {
                        // An ArgumentException logs a warning and any other exception an error;
                        // the loop continues either way.
                        _logger.Warn("Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.", item,
                            ex.Message);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.", item,
                            ex.Message);
                    }
                }
               
                return result.ToArray();
            }
            // Non-string QAC input throws.
            throw new ArgumentException(string.Format("Converted lookup value '{0}' should be of string type", source));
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
            // Arrays and lists of strings take this branch; a plain string is not an
            // IEnumerable<string> and falls through.
            if (source is IEnumerable<string>)
            {
                return ConvertFromJiraStringsToQACString(mappingItem, source as IEnumerable<string>);
            }
            var sourceString = source as string;
            if (sourceString != null)
            {
                // Whitespace-only input is returned unchanged.
                if (string.IsNullOrWhiteSpace(sourceString))
                    return sourceString;
                // For example, ["High","Low"] deserializes to two items.
                var stringsArray = JsonSerializer.DeserializeFromString<string[]>(sourceString);
                return ConvertFromJiraStringsToQACString(mappingItem, stringsArray);
            }

            // Other types are logged and yield an empty string.
            _logger.Warn(string.Format("Converted lookup value '{0}' should be of string or IEnumerable<string> type but is '{1}'", source, source.GetType().Name));
            return string.Empty;
        }

        /// <summary>
        /// Converts item by item with the base class's reverse match on external value, then joins
        /// the QAC values with ", ", which the QAC-to-Jira direction splits on.
        /// </summary>
        private object ConvertFromJiraStringsToQACString(MappingItem mappingItem, IEnumerable<string> sourceStrings)
        {
            var resultItemStrings = new List<string>();
            foreach (var sourceString in sourceStrings)
            {
                try
                {
                    // Pairs are ordered by internal value first, so with pairs (Low, "1") and
                    // (Minor, "1") a Jira value "1" becomes "Low".
                    var convertedValue = ConvertLookupValueFromJiraToQac(mappingItem, sourceString);
                    resultItemStrings.Add(convertedValue);
                }
                catch (ArgumentException ex)
                {
                    _logger.Warn("Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.", sourceString,
                        ex.Message);
                }
                catch (Exception ex)
                {
                    _logger.Error("Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.", sourceString,
                        ex.Message);
                }
            }

            // Encode according to evsaRio.Common.Helpers.jqGridSupportServices.MarshalArray 
            return string.Join(", ", resultItemStrings);
        }
    }
}
