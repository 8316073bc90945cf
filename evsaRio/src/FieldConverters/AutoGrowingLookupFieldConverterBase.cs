/*
 * Shared matching between QAC lookup values and Jira lookup keys for the lookup field converters.
 * QAC-to-Jira finds the first Jira item whose Value equals the text and returns its Key;
 * Jira-to-QAC does the reverse and also adds the value to the QAC field's value list for the
 * current request scope when it is missing there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldsSynchronization;

namespace evsaRio.FieldConverters
{
    public abstract class AutoGrowingLookupFieldConverterBase : FieldConverterBase
    {
        private readonly IValidationManager _validationManager;
        private readonly IConnectLogger _connectLogger;
        private readonly IScopeSupportProvider _scopeSupportProvider;

        protected AutoGrowingLookupFieldConverterBase(ConvertableFieldType forType, IValidationManager validationManager, IConnectLogger connectLogger, IScopeSupportProvider scopeSupportProvider)
            : base(forType)
        {
            _validationManager = validationManager;
            _connectLogger = connectLogger;
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// A miss is logged through the connect logger and returns an empty string, which the
        /// callers treat as no value.
        /// </summary>
        protected string ConvertAutoGrowingLookupValueFromQacToJira(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            // Matching is exact and case-sensitive; when several items share a value, the first
            // one wins.
            var jiraValue = jiraLookupValues
                .FirstOrDefault(v => v.Value == sourceString);

            if (jiraValue != null)
                return jiraValue.Key;

            _connectLogger.Warn("No Jira lookup value found for the QAC lookup value '{0}'", sourceString);
            return String.Empty;
        }

        protected string ConvertAutoGrowingLookupValueFromJiraToQac(MappingItem mappingItem, 
            IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            var jiraValue = jiraLookupValues
                .FirstOrDefault(v => v.Key == sourceString);

            if (jiraValue != null)
            {
                // Project and entity come from the current request context, so the value list
                // grown here belongs to the project and entity of the request being processed.
                var scope = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();

                if (!_validationManager.GetFieldValues(scope.ProjId, scope.EntityCode, 
                    mappingItem.InternalFieldName).Contains(jiraValue.Value))
                {
                    _validationManager.AddFieldValue(scope.ProjId, scope.EntityCode, 
                        mappingItem.InternalFieldName, jiraValue.Value);
                }

                return jiraValue.Value;
            }

            // Unlike the QAC-to-Jira direction, a missing key throws, with the key and the Jira
            // field name in the message.
            throw new Exceptions.LookupConversionArgumentException(
                String.Format("No Jira lookup value found for '{0}' in Jira lookup field '{1}'", sourceString, 
                    mappingItem.ExternalFieldName));
        }
    }
}
