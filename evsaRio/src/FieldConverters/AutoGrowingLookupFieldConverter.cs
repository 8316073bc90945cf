/*
 * Converts a single-valued lookup field between a QAC option value and a Jira option key, using
 * the Jira lookup items for the mapped field and the base-class matching. Null or empty input
 * gives an empty string in both directions; only the Jira-to-QAC direction strips surrounding
 * brackets, and an unmatched key there raises the base class's exception to the caller.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;

namespace evsaRio.FieldConverters
{
    public class AutoGrowingLookupFieldConverter : AutoGrowingLookupFieldConverterBase, IAutoGrowingLookupFieldConverter
    {
        private readonly IJiraLookupInfoProvider _jiraLookupInfoProvider;
        private readonly ILogger _logger;

        public AutoGrowingLookupFieldConverter(IValidationManager validationManager,
                                               IJiraLookupInfoProvider jiraLookupInfoProvider,
                                               IConnectLogger connectLogger,
                                               IScopeSupportProvider scopeSupportProvider,
                                               ILogManager logManager) 
            : base(ConvertableFieldType.AutoGrowingLookup, validationManager, connectLogger, scopeSupportProvider)
        {
            _jiraLookupInfoProvider = jiraLookupInfoProvider;
            _logger = logManager.GetLogger("AutoGrowingLookup Field Converter");
        }

        /// <summary>
        /// Non-string input throws ArgumentException; an unmatched value yields an empty string
        /// from the base method instead of an error.
        /// </summary>
        public override object ConvertQacToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace(String.Format("Empty value for field '{0}'", mappingItem.InternalFieldName));
                return String.Empty;
            }
            var sourceString = source as string;
            if (sourceString != null)
            {
                if (String.IsNullOrEmpty(sourceString))
                {
                    return String.Empty;
                }

                return ConvertAutoGrowingLookupValueFromQacToJira(mappingItem, connect, _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName), sourceString);
            }

            throw new ArgumentException(String.Format("Converted lookup value '{0}' should be of string type", source));
        }

        /// <summary>
        /// Non-string input is logged as a warning and returns an empty string instead of throwing.
        /// </summary>
        public override object ConvertJiraToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace(String.Format("Empty value for field '{0}'", mappingItem.ExternalFieldName));
                return String.Empty;
            }
            var sourceString = source as string;
            if (sourceString != null)
            {
                // Whitespace-only input becomes an empty string, unlike the array converter, which
                // returns it unchanged.
                if (String.IsNullOrWhiteSpace(sourceString))
                {
                    return String.Empty;
                }
                // Strips one pair of outer brackets so a value like "[k1]" is matched as the key
                // "k1".
                if (sourceString.StartsWith("[") && sourceString.EndsWith("]"))
                    sourceString = sourceString.Substring(1, sourceString.Length - 2);

                // An unknown key is not caught here, so the base class's
                // LookupConversionArgumentException reaches the caller.
                return ConvertAutoGrowingLookupValueFromJiraToQac(mappingItem, _jiraLookupInfoProvider.GetLookupInfo(connect, mappingItem.ExternalFieldName), sourceString);
            }

            _logger.Warn(String.Format("Converted lookup value '{0}' should be of string type", source));
            return String.Empty;
        }

      
    }
}
