/*
 * Converts a multi-value lookup field between a QAComplete string of items joined by ", " and a
 * Jira string array. Each item is resolved on its own: the Jira lookup provider supplies the
 * field's cached allowed items, and the core converter maps the item through them. An item that
 * fails to convert is logged and left out, so the rest of the field still synchronizes. The
 * Jira-to-QAC direction joins its results with the same ", " separator that the QAC-to-Jira
 * direction splits on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Converter from QAComplete's <see cref="AutoGrowingLookupArray"/> to Jira's <see cref="string"/> array or vice versa
    /// </summary>
    public class AutoCompleteLookupArrayFieldConverter : FieldConverterBase, IAutoCompleteLookupArrayFieldConverter
    {
        /// <summary>
        /// Supplies the allowed Jira items per connection and field; it is queried once for every
        /// item, in both directions.
        /// </summary>
        private readonly IJiraLookupInfoProvider _jiraLookupInfoProvider;
        private readonly IAutoCompleteLookupFieldConverterCore _autoCompleteLookupFieldConverterCore;
        private readonly ILogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteLookupArrayFieldConverter" /> class.
        /// </summary>
        /// <param name="jiraLookupInfoProvider">The Jira lookup information provider.</param>
        /// <param name="autoCompleteLookupFieldConverterCore">The core of AutoCompleteLookup field value converter.</param>
        /// <param name="logManager">Log manager to contain our logger.</param>
        public AutoCompleteLookupArrayFieldConverter(IJiraLookupInfoProvider jiraLookupInfoProvider,
            IAutoCompleteSingleLevelLookupFieldConverterCore autoCompleteLookupFieldConverterCore,
            ILogManager logManager)
            : base(ConvertableFieldType.AutoCompleteLookupArray)
        {
            _jiraLookupInfoProvider = jiraLookupInfoProvider;
            _autoCompleteLookupFieldConverterCore = autoCompleteLookupFieldConverterCore;
            _logger = logManager.GetLogger("AutoGrowingLookupArray Field Converter");
        }

        /// <inheritdoc cref="IFieldConverter" />
        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // A null QAC value returns an empty array rather than null.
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

                // Splitting works only on ", ", so "A,B" stays one item, while "A, , B" gives "A"
                // and "B" because the empty entry between the two separators is removed.
                var items = sourceString.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                var result = new List<string>(items.Length);
                foreach (var item in items)
                {
                    // Passing the item as the value argument makes the provider reload the field's
                    // allowed items when the item is not among the cached ones. This call sits
                    // outside the try block, so an exception from it ends the whole conversion
                    // instead of skipping just this item.
                    var lookupInfo =
                        _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName, null, item);
                    try
                    {
                        var convertedValue =
                            _autoCompleteLookupFieldConverterCore.ConvertAutoCompleteLookupValueFromQacToJira(mappingItem,
                                connect, lookupInfo.JiraLookupItems, item);
                        // Empty results from the core converter are dropped, so the returned array
                        // holds only converted values.
                        if (!string.IsNullOrEmpty(convertedValue))
                            result.Add(convertedValue);
                    }
                    catch (ArgumentException ex)
                    {
                        // An ArgumentException is logged as a warning and any other exception as
                        // an error. In both cases only this item is skipped and the loop goes on.
                        _logger.Warn(
                            "Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.", item,
                            ex.Message);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(
                            "Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.", item,
                            ex.Message);
                    }
                }

                return result.ToArray();
            }
            // Any non-null value that is not a string is rejected with an exception rather than
            // converted.
            throw new ArgumentException(string.Format("Converted lookup value '{0}' should be of string type", source));
        }

        /// <inheritdoc cref="IFieldConverter" />
        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // A null Jira value maps to an empty QAC string.
            if (source == null)
            {
                _logger.Trace(string.Format("Empty value for field '{0}'", mappingItem.ExternalFieldName));
                return string.Empty;
            }
            // A string is not an IEnumerable<string>, so this branch takes arrays and lists of
            // Jira strings, while plain strings fall through to the JSON branch below.
            if (source is IEnumerable<string>)
            {
                return ConvertFromJiraStringsToQACString(connect, mappingItem, source as IEnumerable<string>);
            }
            var sourceString = source as string;
            if (sourceString != null)
            {
                // Empty or whitespace-only input is returned as it is, not normalized to
                // string.Empty.
                if (string.IsNullOrWhiteSpace(sourceString))
                    return sourceString;
                // A string value is read as a JSON array; for example ["10001","10002"] gives two
                // items, which are then converted one by one.
                var stringsArray = ServiceStack.Text.JsonSerializer.DeserializeFromString<string[]>(sourceString);
                return ConvertFromJiraStringsToQACString(connect, mappingItem, stringsArray);
            }

            // Any other type is logged and yields an empty string, unlike the QAC-to-Jira
            // direction, which throws.
            _logger.Warn(string.Format("Converted lookup value '{0}' should be of string or IEnumerable<string> type but is '{1}'", source, source.GetType().Name));
            return string.Empty;
        }

        /// <summary>
        /// Maps each Jira item to its QAC value and joins the results. A failed item is dropped and
        /// the others are kept.
        /// </summary>
        private object ConvertFromJiraStringsToQACString(Connect connect, MappingItem mappingItem, IEnumerable<string> sourceStrings)
        {
            var resultItemStrings = new List<string>();
            foreach (var sourceString in sourceStrings)
            {
                // The item is passed as the key argument, so the provider reloads the field if
                // this key is not cached yet.
                var lookupInfo = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName, sourceString, null);
                try
                {
                    var res = _autoCompleteLookupFieldConverterCore.ConvertAutoCompleteLookupValueFromJiraToQac(mappingItem, connect, lookupInfo.JiraLookupItems.ToArray(), sourceString);
                    // Unlike the QAC-to-Jira direction, the core result is added without an
                    // emptiness check.
                    resultItemStrings.Add(res);
                }
                catch (ArgumentException ex)
                {
                    _logger.Warn(
                        "Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.",
                        sourceString, ex.Message);
                }
                catch (Exception ex)
                {
                    _logger.Error(
                        "Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.",
                        sourceString, ex.Message);
                }
            }

            // Encode according to evsaRio.Common.Helpers.jqGridSupportServices.MarshalArray 
            return string.Join(", ", resultItemStrings);
        }
    }
}
