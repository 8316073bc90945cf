/*
 * Converts a single-value lookup field between QAComplete text and Jira. It resolves the value
 * against the field's allowed Jira items, which the lookup provider fetches and caches, and hands
 * the match to the core converter. Unlike the array converter, a failed core conversion is not
 * caught here, so it reaches the caller.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using IFieldConverter = evsaRio.Contracts.FieldConverters.IFieldConverter;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Autogrowing Lookup field converter
    /// </summary>
    public class AutoCompleteLookupFieldConverter : FieldConverterBase, IAutoCompleteLookupFieldConverter
    {
        private readonly IJiraLookupInfoProvider _jiraLookupInfoProvider;
        private readonly IAutoCompleteLookupFieldConverterCore _autoCompleteLookupFieldConverterCore;
        private readonly ILogger _logger;

        /// <summary>Initializes a new instance of the <see cref="AutoCompleteLookupFieldConverter" /> class.</summary>
        /// <param name="jiraLookupInfoProvider">The Jira lookup information provider.</param>
        /// <param name="autoCompleteLookupFieldConverterCore">The core of AutoCompleteLookup field value converter.</param>
        /// <param name="logManager">The log manager.</param>
        public AutoCompleteLookupFieldConverter(IJiraLookupInfoProvider jiraLookupInfoProvider,
            IAutoCompleteLookupFieldConverterCore autoCompleteLookupFieldConverterCore, ILogManager logManager)
            : base(ConvertableFieldType.AutoCompleteLookup)

        {
            _jiraLookupInfoProvider = jiraLookupInfoProvider;
            _autoCompleteLookupFieldConverterCore = autoCompleteLookupFieldConverterCore;
            _logger = logManager.GetLogger("AutoGrowingLookup Field Converter");
        }

        /// <inheritdoc />
        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem,
            bool isSourceCustomField, bool isDestinationCustomField)
        {
            // Null QAC input returns string.Empty directly, without consulting the field's default
            // value.
            if (source == null)
            {
                _logger.Trace("Empty value for field '{0}'", mappingItem.InternalFieldName);
                return string.Empty;
            }
            if (source is string)
            {
                var sourceString = source as string;
                // Lookup info is fetched before the empty check because an empty value needs the
                // field's DefaultValue from it. The value argument also triggers a reload when
                // sourceString is not among the cached items.
                var lookupInfo = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName, null, sourceString);

                // Empty text yields the provider's default, which is string.Empty unless the
                // provider set it to null for a Jira Server sprint field or a Jira Cloud cascading
                // select.
                if (string.IsNullOrEmpty(sourceString))
                    return lookupInfo.DefaultValue;
                return _autoCompleteLookupFieldConverterCore.ConvertAutoCompleteLookupValueFromQacToJira(mappingItem, connect, lookupInfo.JiraLookupItems, sourceString );
            }
            // Non-string input throws instead of being logged.
            throw new ArgumentException(string.Format("Converted lookup value '{0}' should be of string type", source));
        }

        /// <inheritdoc />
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
                // Blank Jira text becomes string.Empty, not the original whitespace.
                if (string.IsNullOrWhiteSpace(sourceString))
                    return string.Empty;

                // If an item in a drop-down list is preceded by a [ and followed by a ], Jira omits the surrounding brackets.
                if (sourceString.StartsWith("[") && sourceString.EndsWith("]"))
                    sourceString = sourceString.Substring(1, sourceString.Length - 2);
                // After the bracket trim, "[High]" is looked up as "High". The trimmed text is the
                // key passed to the provider and the value matched by the core converter.
                var lookupInfo = _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName, sourceString, null);

                return _autoCompleteLookupFieldConverterCore.ConvertAutoCompleteLookupValueFromJiraToQac(mappingItem, connect, lookupInfo.JiraLookupItems.ToArray(), sourceString);
            }

            // Non-string Jira values are logged and produce an empty string.
            _logger.Warn(string.Format("Converted lookup value '{0}' should be of string type", source));
            return string.Empty;
        }
    }
}
