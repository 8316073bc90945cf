/*
 * Converts a multi-valued lookup field between QAC, which holds it as one string of options
 * separated by ", ", and Jira, which uses an array of option keys. Both directions fetch the
 * field's Jira lookup items once per call and hand each option to the shared base-class matching,
 * so a single bad option is logged and skipped instead of failing the whole field. The output of
 * one direction is the input format of the other, which keeps a round trip consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using ServiceStack.Text;

namespace evsaRio.FieldConverters
{
    public class AutoGrowingLookupArrayFieldConverter : AutoGrowingLookupFieldConverterBase, IAutoGrowingLookupArrayFieldConverter
    {
        private readonly IJiraLookupInfoProvider _jiraLookupInfoProvider;
        private readonly ILogger _logger;

        public AutoGrowingLookupArrayFieldConverter(IValidationManager validationManager,
                                                    IJiraLookupInfoProvider jiraLookupInfoProvider,
                                                    IConnectLogger connectLogger,
                                                    IScopeSupportProvider scopeSupportProvider,
                                                    ILogManager logManager)
            : base(ConvertableFieldType.AutoGrowingLookupArray, validationManager, connectLogger, scopeSupportProvider)
        {
            _jiraLookupInfoProvider = jiraLookupInfoProvider;
            _logger = logManager.GetLogger("AutoGrowingLookupArray Field Converter");
        }

        /// <summary>
        /// Returns an empty string array for null or empty input and throws ArgumentException for
        /// any non-string value.
        /// </summary>
        public override object ConvertQacToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace("Empty value for field '{0}'", mappingItem.InternalFieldName);
                return new string[0];
            }
            var sourceString = source as string;
            if (sourceString != null)
            {
                if (String.IsNullOrEmpty(sourceString))
                {
                    return new string[0];
                }

                // Example: "High, Low" splits into ["High", "Low"]; RemoveEmptyEntries drops the
                // empty piece left by a trailing ", ", but a comma without a following space does
                // not split at all.
                var qacValues = sourceString.Split(new[] { ", "}, StringSplitOptions.RemoveEmptyEntries);
                var jiraValues = new List<string>(qacValues.Length);
                // Materialized once so every option in the loop is matched against the same item
                // array.
                var lookupInfo = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName).ToArray();

                foreach (var qacValue in qacValues)
                {
                    try
                    {
                        var value = ConvertAutoGrowingLookupValueFromQacToJira(mappingItem, connect, lookupInfo, qacValue);
                        // The base method returns an empty string when no lookup item has this
                        // value, so unmatched options are left out: with an item only for "Low",
                        // the example above yields just the key for "Low".
                        if (!String.IsNullOrEmpty(value))
                        {
                            jiraValues.Add(value);
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        _logger.Warn("Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.",qacValue, ex.Message);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("Could not convert QAC lookup field option {0} to Jira. This option will be skipped. Error: '{1}'.", qacValue, ex.Message);
                    }
                }

                return jiraValues.ToArray();
            }

            throw new ArgumentException(String.Format("Converted lookup value '{0}' should be of string type", source));
        }

        /// <summary>
        /// Accepts null, a sequence of keys or JSON array text; null gives an empty string, and any
        /// other type is logged as a warning and also gives an empty string rather than throwing.
        /// </summary>
        public override object ConvertJiraToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace(String.Format("Empty value for field '{0}'", mappingItem.ExternalFieldName));
                return String.Empty;
            }
            // A string is not an IEnumerable<string>, so this test catches only arrays and lists,
            // and plain strings fall through to the JSON branch.
            var sourceStrings = source as IEnumerable<string>;
            if (sourceStrings != null)
                return ConvertFromJiraStringsToQACString(connect, mappingItem, sourceStrings);

            var stringValue = source as string;
            if (stringValue != null)
            {
                if (string.IsNullOrWhiteSpace(stringValue))
                {
                    // A whitespace-only string is passed back unchanged rather than converted to
                    // an empty string.
                    return stringValue;
                }
                //trying to deserialize to list of strings from json
                sourceStrings = JsonSerializer.DeserializeFromString<string[]>(stringValue);
                // The parsed keys go through the same per-key conversion as a real sequence.
                return ConvertFromJiraStringsToQACString(connect, mappingItem, sourceStrings);
            }

            _logger.Warn(String.Format("Converted lookup value '{0}' should be of string or IEnumerable<string> type but is '{1}'", source, source.GetType().Name));
            return String.Empty;
        }


        /// <summary>
        /// Looks up each Jira key and joins the resulting QAC values with ", "; keys ["k1", "k2"]
        /// mapping to "High" and "Low" give "High, Low". A key the base method cannot resolve is
        /// logged and left out instead of failing the field.
        /// </summary>
        private object ConvertFromJiraStringsToQACString(Connect connect, MappingItem mappingItem, IEnumerable<string> sourceStrings)
        {
            var items = new List<string>();
            var jiraLookupInfo = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName).ToArray();

            foreach (var sourceString in sourceStrings)
            {
                try
                {
                    var value = ConvertAutoGrowingLookupValueFromJiraToQac(mappingItem, jiraLookupInfo, sourceString);
                    items.Add(value);
                }
                catch (ArgumentException ex)
                {
                    _logger.Warn("Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.", sourceString, ex.Message);
                }
                catch (Exception ex)
                {
                    _logger.Error("Could not convert Jira lookup field option {0} to QAC. This option will be skipped. Error: '{1}'.", sourceString, ex.Message);
                }
            }

            return String.Join(", ", items);
        }
    }
}
