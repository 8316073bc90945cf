/*
 * Converts values for a single-level auto-complete lookup, where the QAComplete text is taken to
 * equal the Jira item's Value. Toward Jira, the matching item's Key is returned, or an empty
 * string with a warning. Toward QAComplete, the Jira key is resolved to its text. That text is
 * added to the QAComplete field's values when absent, so the field grows to accept any Jira
 * option. It is then returned. An unknown Jira key throws.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.FieldConverters.Exceptions;
using ZALNETIA.Common.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// AutoComplete one-level lookup.
    /// </summary>
    public class AutoCompleteSingleLevelLookupFieldConverterCore : IAutoCompleteSingleLevelLookupFieldConverterCore
    {
        private readonly IValidationManager _validationManager;
        private readonly IConnectLogger _connectLogger;
        private readonly IScopeSupportProvider _scopeSupportProvider;

        public AutoCompleteSingleLevelLookupFieldConverterCore(IValidationManager validationManager,
                                                               IConnectLogger connectLogger,
                                                               IScopeSupportProvider scopeSupportProvider)
        {
            _validationManager = validationManager;
            _connectLogger = connectLogger;
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// The connect and mapping arguments are not consulted. Only the supplied Jira items decide
        /// the result, by exact, case-sensitive Value match.
        /// </summary>
        public string ConvertAutoCompleteLookupValueFromQacToJira(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues,
                                                                  string sourceString)
        {
            var jiraLookupValue = jiraLookupValues.FirstOrDefault(v => v.Value == sourceString);
            if(jiraLookupValue != null)
                return jiraLookupValue.Key;
            _connectLogger.Warn("No Jira lookup value was found for the QAComplete lookup value '{0}'.", sourceString);
            return string.Empty;
        }

        public string ConvertAutoCompleteLookupValueFromJiraToQac(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues,
                                                                  string sourceString)
        {
            // The incoming Jira value is a key, so it is matched against Key, not Value.
            var jiraLookupValue = jiraLookupValues.FirstOrDefault(v => v.Key == sourceString);

            if (jiraLookupValue != null)
            {
                // Project and entity come from the request-scoped context obtained through the
                // scope provider, not from the connect argument.
                var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();

                var lookupValues = _validationManager.GetFieldValues(lorbevelRequestContext.ProjId, lorbevelRequestContext.EntityCode, mappingItem.InternalFieldName);

                // Example: key "3" with Value "High". If "High" is not among the field's current
                // values, it is added first, then "High" is returned either way.
                if (!lookupValues.Contains(jiraLookupValue.Value))
                    _validationManager.AddFieldValue(lorbevelRequestContext.ProjId,
                        lorbevelRequestContext.EntityCode,
                        mappingItem.InternalFieldName,
                        jiraLookupValue.Value);
                return jiraLookupValue.Value;
            }
            
            // Reached when no Jira item has the key, which includes an empty jiraLookupValues
            // collection.
            throw new LookupConversionArgumentException(
                $"No Jira lookup value was found for the '{sourceString}' item in the Jira lookup field '{mappingItem.ExternalFieldName}'.");
        }
    }
}
